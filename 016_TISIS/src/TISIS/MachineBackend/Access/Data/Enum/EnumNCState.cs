namespace TISIS.MachineBackend.Access.Data.Enum
{
    /// <summary>
    /// Explicit values; On is 0, the default of this type.
    /// </summary>
    public enum EnumNCState
    {
        On = 0,
        Busy = 1,
        NoAnswer = 2
    }
}
