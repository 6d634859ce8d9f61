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
    }
}
