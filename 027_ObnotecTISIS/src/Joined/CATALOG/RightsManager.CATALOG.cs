namespace Obnotec.TISIS.Right
{
    /// <summary>
    /// The name under which the add-article and active tool views ask for application options
    /// (RightsManager.Instance.HasRight / AppOptionEnabled): the static RightManager's options,
    /// through its instance access.
    /// </summary>
    public static class RightsManager
    {
        public static RightManagerAccess Instance
        {
            get { return RightManager.Instance; }
        }

        /// <summary>A presetter may be used for the tool of the program (<see cref="Document.DocumentFeatures.DocumentToolManager.IsPresetterAvailableForTool"/>).</summary>
        public static bool ToolPresetterAvailable(Document.ProgramDocumentBase _Document, DNCLib.Part.Data.Tool _Tool)
        {
            return _Document != null && _Document.DocumentToolManager.IsPresetterAvailableForTool(_Tool);
        }
    }

    public static class RightManagerAccessCatalogExtensions
    {
        /// <summary>The option is granted (<see cref="RightManager.GetApplicationOption"/>).</summary>
        public static bool HasRight(this RightManagerAccess _Access, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }

        public static bool AppOptionEnabled(this RightManagerAccess _Access, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}
