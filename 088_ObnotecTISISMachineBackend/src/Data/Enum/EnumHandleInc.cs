namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Current conditions from device incremental
    /// </summary>
    public enum EnumHandleInc
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Unit in use
        /// </summary>
        INC_x1 = 1,

        /// <summary>
        /// Unit in use
        /// </summary>
        INC_x10 = 2,

        /// <summary>
        /// Unit in use
        /// </summary>
        INC_x100 = 4,

        /// <summary>
        /// Unit in use
        /// </summary>
        INC_x1K = 8
    }
}
