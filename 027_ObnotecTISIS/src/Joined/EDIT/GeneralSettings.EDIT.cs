// The choices the new-part window proposes again, joined to the settings' last
// selections.
namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class GeneralSettings
    {
        /// <summary>The machine subtype last chosen for a new part (<see cref="LastSelectedMachineSubtype"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DNCLib.EnumMachineSubtype PreferredMachineSubtype
        {
            get { return LastSelectedMachineSubtype; }
            set { LastSelectedMachineSubtype = value; }
        }

        /// <summary>The unit last chosen for a new part (<see cref="LastSelectedTemplateUnit"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DNCLib.EnumUnit PreferredUnit
        {
            get { return LastSelectedTemplateUnit; }
            set { LastSelectedTemplateUnit = value; }
        }

        /// <summary>The ISO type last chosen for a new part (<see cref="LastSelectedISOType"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Common.Model.EnumIsoType PreferredIsoType
        {
            get { return LastSelectedISOType; }
            set { LastSelectedISOType = value; }
        }

        private bool m_PreferredIsLatheInline;
        private bool m_PreferedIsMacroEnabled;
        private EnumTransparencySetting m_TransparencySetting;

        /// <summary>Whether the lathe-inline choice was last checked for a new part.</summary>
        public bool PreferredIsLatheInline
        {
            get { return m_PreferredIsLatheInline; }
            set
            {
                m_PreferredIsLatheInline = value;
                OnNotifyIgnoreOldValue("PreferredIsLatheInlineChanged");
            }
        }

        /// <summary>Whether the machine macro choice was last checked for a new part.</summary>
        public bool PreferedIsMacroEnabled
        {
            get { return m_PreferedIsMacroEnabled; }
            set
            {
                m_PreferedIsMacroEnabled = value;
                OnNotifyIgnoreOldValue("PreferedIsMacroEnabledChanged");
            }
        }

        /// <summary>Whether the application's windows are drawn transparent.</summary>
        public EnumTransparencySetting TransparencySetting
        {
            get { return m_TransparencySetting; }
            set
            {
                m_TransparencySetting = value;
                OnNotifyIgnoreOldValue("TransparencySettingChanged");
            }
        }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>Whether windows are drawn transparent.</summary>
    public enum EnumTransparencySetting
    {
        Off,
        On
    }
}
