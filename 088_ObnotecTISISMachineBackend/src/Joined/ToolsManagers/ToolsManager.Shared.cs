namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary>Member of ToolsManager that ToolsManagerIso sets through its static import.</summary>
    public static partial class ToolsManager
    {
        /// <summary>Set by ToolsManagerIso.ToolsDocumentSet before and after the catalogs are swapped.</summary>
        public static bool m_WithPlungeInfo;
    }
}
