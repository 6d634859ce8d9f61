namespace Obnotec.TISIS.Properties
{
    /// <summary>
    /// User settings read by the support settings (SupportSettings) and the catalog view
    /// (AddingToolArticle) and the tool number change (ToolNumberModification); their defaults
    /// are the empty values (no machine type selected, no support compatibility test, no computer
    /// mode), and the tool number change is confirmed by default.
    /// </summary>
    internal sealed partial class Settings
    {
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int SelectedMachineType
        {
            get { return ((int)(this["SelectedMachineType"])); }
            set { this["SelectedMachineType"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MachigeWithSupportPeper
        {
            get { return ((bool)(this["MachigeWithSupportPeper"])); }
            set { this["MachigeWithSupportPeper"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ComputerMode
        {
            get { return ((string)(this["ComputerMode"])); }
            set { this["ComputerMode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowToolNumberModificationPopup
        {
            get { return ((bool)(this["ShowToolNumberModificationPopup"])); }
            set { this["ShowToolNumberModificationPopup"] = value; }
        }
    }
}
