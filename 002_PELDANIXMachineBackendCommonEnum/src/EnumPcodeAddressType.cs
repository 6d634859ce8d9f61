namespace TISIS.MachineBackend.Common.Enums
{
    /// <summary>
    /// PCode address types
    /// </summary>    
    public enum EnumPcodeAddressType : ushort
    {
        /// <summary>
        /// G71-74,76-78 compatibility
        /// </summary>
        Conversational = 0,

        /// <summary>
        /// G01, M98, etc
        /// </summary>
        Auxiliary = 1,

        /// <summary>
        /// O, N, Fanuc subprogram plane
        /// </summary>
        Execution = 2
    }
}
