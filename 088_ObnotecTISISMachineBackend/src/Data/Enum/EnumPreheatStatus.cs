namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Different status of the preheat mode
    /// </summary>
    public enum EnumPreheatStatus
    {
        /// <summary>
        /// Mode is neither waiting nor running
        /// </summary>
        Stopped,

        /// <summary>
        /// Mode is waiting
        /// </summary>
        Waiting,

        /// <summary>
        /// Mode is running
        /// </summary>
        Running
    }
}
