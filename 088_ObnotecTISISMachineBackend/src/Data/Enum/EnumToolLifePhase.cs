namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Phase of tool life times
    /// </summary>
    public enum EnumToolLifePhase
    {
        /// <summary>
        /// Select a spare tool
        /// </summary>
        Off,

        /// <summary>
        /// Tool selected but not in stage of warning
        /// </summary>
        On,

        /// <summary>
        /// Tool selected is in stage of warning
        /// </summary>
        Warning,

        /// <summary>
        /// Tool selected is in stage of alarm
        /// </summary>
        Alarm
    }
}
