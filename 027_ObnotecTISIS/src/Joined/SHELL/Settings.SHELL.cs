// Names the settings manager and the home view use for the declared members of Settings
// (not written to the settings file: the declared members are).
using System.Xml.Serialization;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>The declared General.</summary>
        [XmlIgnore]
        public GeneralSettings GeneralSettings
        {
            get { return General; }
            set { General = value; }
        }

        /// <summary>The template's description: the declared ConfigurationName.</summary>
        [XmlIgnore]
        public string SettingsDescription
        {
            get { return ConfigurationName; }
            set { ConfigurationName = value; }
        }

        /// <summary>True when the loaded file is older than the current settings version.</summary>
        [XmlIgnore]
        public bool NeedUpdate
        {
            get { return Version < CURRENT_VERSION; }
        }

        /// <summary>Puts every section back to its defaults (the declared ResetDefault).</summary>
        public void ResetToDefault()
        {
            ResetDefault();
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The module a configuration belongs to: the program editor or the PTO module.</summary>
    public enum EnumModuleType
    {
        Program = 0,
        PTO = 1
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>The module the configuration belongs to (the file tab saves a PTO document as a part template).</summary>
        [XmlElement]
        public EnumModuleType ModuleType { get; set; }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>The folders of the settings, as the template manager reads them.</summary>
    public sealed class SettingsPaths
    {
        private readonly Settings m_Settings;

        internal SettingsPaths(Settings _Settings)
        {
            m_Settings = _Settings;
        }

        /// <summary>The user's part template folder (General.PartTemplateUserPath).</summary>
        public string UserTemplatePath
        {
            get { return m_Settings.General.PartTemplateUserPath; }
        }
    }

    public partial class Settings
    {
        /// <summary>The folders of the settings.</summary>
        [XmlIgnore]
        public SettingsPaths Paths
        {
            get { return new SettingsPaths(this); }
        }
    }
}
