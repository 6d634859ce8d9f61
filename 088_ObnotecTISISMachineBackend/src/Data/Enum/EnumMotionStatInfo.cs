namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Machine status information
    /// </summary>
    public enum EnumMotionStatInfo
    {
        /// <summary>
        /// NONE
        /// </summary>
        None = 0,

        /// <summary>
        /// MoTioN
        /// </summary>
        MoTioN = 1,

        /// <summary>
        /// DWeLl
        /// </summary>
        DWeLI = 2,

        /// <summary>
        /// WAIT
        /// </summary>
        Wait = 3
    }

    /// <summary>
    /// Run status punctual information
    /// </summary>
    public enum EnumRunStatInfo
    {
        /// <summary>
        /// Reset signal
        /// </summary>
        Reset = 0,

        /// <summary>
        /// STOP
        /// </summary>
        STOP = 1,

        /// <summary>
        /// HOLD
        /// </summary>
        HOLD = 2,

        /// <summary>
        /// STaRT
        /// </summary>
        STaRT = 3,

        /// <summary>
        /// MSTR
        /// </summary>
        MSTR = 4
    }
}
