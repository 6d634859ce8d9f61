namespace TISIS.MachineBackend.Access.Data.Enum
{
    /// <summary>
    /// Explicit values; On is 0, the default of this type.
    /// </summary>
    public enum EnumNCState
    {
        On = 0,
        Busy = 1,
        NoAnswer = 2,
        /// <summary>
        /// Names used by the connection service: a handle is open (On), no handle could be opened
        /// (NoAnswer), or the open failed on the HSSB board.
        /// </summary>
        Opened = On,
        None = NoAnswer,
        OpenedPromethe = 3,
        NONE = NoAnswer
    }
}
