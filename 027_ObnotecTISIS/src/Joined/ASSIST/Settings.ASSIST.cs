// Settings the assistants read: the editor section's "close the assistant on Escape" choice (Settings.Editor is the
// edition section), the assistants' user settings in the program's user settings, and the short form
// Settings.Default.X the assistants in namespace Obnotec.TISIS.* reach them by.
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class EditionSettings
    {
        private bool closeAssistantOnEscape = true;

        /// <summary>Escape closes the assistant window.</summary>
        [System.Xml.Serialization.XmlElement]
        public bool CloseAssistantOnEscape
        {
            get { return closeAssistantOnEscape; }
            set
            {
                bool b = closeAssistantOnEscape;
                closeAssistantOnEscape = value;
                OnPropertyChanged(nameof(CloseAssistantOnEscape), b);
            }
        }
    }

}

namespace Obnotec.TISIS
{
    public static class SettingsEditorExtensions
    {
        extension(Obnotec.TISIS.Settings.Configuration.Settings _Settings)
        {
            /// <summary>The editor's settings (the edition section).</summary>
            public EditionSettings Editor
            {
                get { return _Settings.Edition; }
            }
        }
    }
}

namespace Obnotec.TISIS.Properties
{
    internal sealed partial class Settings
    {
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TISIS_ISOAssistant_Operation_DisplayCodeUseRetractDirection
        {
            get { return ((bool)(this["TISIS_ISOAssistant_Operation_DisplayCodeUseRetractDirection"])); }
            set { this["TISIS_ISOAssistant_Operation_DisplayCodeUseRetractDirection"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TISIS_ISOAssistant_Operation_EnableAssistantsOscillation
        {
            get { return ((bool)(this["TISIS_ISOAssistant_Operation_EnableAssistantsOscillation"])); }
            set { this["TISIS_ISOAssistant_Operation_EnableAssistantsOscillation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ISOAssistants_DisplayOptionalParameter
        {
            get { return ((bool)(this["ISOAssistants_DisplayOptionalParameter"])); }
            set { this["ISOAssistants_DisplayOptionalParameter"] = value; }
        }
    }
}

namespace Obnotec.TISIS.Settings
{
    /// <summary>The program's user settings as the assistants name them (Settings.Default.X).</summary>
    internal static partial class Default
    {
        public static bool ISOAssistants_DisplayOptionalParameter
        {
            get { return Obnotec.TISIS.Properties.Settings.Default.ISOAssistants_DisplayOptionalParameter; }
        }
    }
}
