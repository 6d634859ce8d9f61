namespace Obnotec.TISIS.MachineBackend.Data.Macro
{
    /// <summary>
    /// Existing types of macro
    /// </summary>
    public enum EnumMacroType
    {
        /// <summary>
        /// Macro from ServiceMachine
        /// </summary>
        Obnotec,

        /// <summary>
        /// Macro from client
        /// </summary>
        Client,

        MACRO,

        SUBPROGRAM
    }
}
