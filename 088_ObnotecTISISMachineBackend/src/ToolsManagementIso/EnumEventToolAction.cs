namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    /// <summary>
    /// Représents the Tool actions
    /// </summary>
    public enum EnumEventToolAction
    {
        /// <summary>
        /// Add the tool
        /// </summary>
        Add = 0,

        /// <summary>
        /// Remove the tool
        /// </summary>
        Remove = 1
    }
}
