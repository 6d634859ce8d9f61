namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Phase of a linear correction
    /// </summary>
    public enum EnumLinearCorrectionPhase
    {
        /// <summary>
        /// No correction
        /// </summary>
        Off,

        /// <summary>
        /// Waiting correction
        /// </summary>
        Waiting,

        /// <summary>
        /// Ramp 1
        /// </summary>
        Ramp1,

        /// <summary>
        /// Ramp 2
        /// </summary>
        Ramp2,

        /// <summary>
        /// Correction finished
        /// </summary>
        End,

        /// <summary>
        /// With Over flow
        /// </summary>
        OverFlow
    }
}
