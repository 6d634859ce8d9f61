namespace Obnotec.TISIS.Controls.AddMachine
{
    /// <summary>
    /// Wait is zero, so an unset state reads as Wait.
    /// </summary>
    public enum EnumConnectionState
    {
        Wait = 0,
        Connected = 1,
        Disconnected = 2,
        // The states AddMachineDialog sets: before any attempt, during one, and after a failed one.
        Unknown = 3,
        Connecting = 4,
        ErrorConnection = 5,
    }
}
