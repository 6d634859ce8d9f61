/*
 * Holds the tool library's display and behaviour options, which XmlSerializer stores as elements
 * named after each property. Each setter saves the old value and passes it with the property name
 * to OnPropertyChanged from SettingBase. Clone builds a new instance through those same setters,
 * so the copy raises its own change notifications. ResetDefault puts all six options back to false
 * or the enum default. UpgradeVersion does nothing, so stored values load unchanged whatever the
 * version numbers.
 */
using System.Xml.Serialization;

namespace Obnotec.TISIS.Configuration
{
    /// <summary>
    /// Special class for tools library settings
    /// </summary>
    public class ToolsSettings : SettingBase
    {
        /// <summary>
        /// Only AutoEraseToolsExists is set here. The other fields keep their CLR defaults (false,
        /// and enum value 0), which are the same values ResetDefault assigns.
        /// </summary>
        public ToolsSettings()
        {
            AutoEraseToolsExists = false;
        }

        /// <summary>
        /// clone the current instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The object initializer runs the constructor first and then each setter. So
            // AutoEraseToolsExists is written twice, and the new instance fires one notification
            // per property. Any property added to this class must also be listed here, or clones
            // will silently keep its default.
            ToolsSettings _New = new ToolsSettings
                                     {
                                         EnableAngleDisplay = EnableAngleDisplay,
                                         EnableModifyToolDirection = EnableModifyToolDirection,
                                         EnablePresetterByDefault = EnablePresetterByDefault,
                                         ModeDisplayGeometries = ModeDisplayGeometries,
                                         ModeDisplayToolArticle = ModeDisplayToolArticle,
                                         AutoEraseToolsExists = AutoEraseToolsExists
                                     };

            return _New;
        }

        /// <summary>
        /// Upgrades the version of the settings to a newer version
        /// </summary>
        /// <param name="_CurrentVersion"></param>
        /// <param name="_NewVersion"></param>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {

        }

        /// <summary>
        /// reset to default values
        /// </summary>
        public override void ResetDefault()
        {
            // These assignments go through the setters, so each one raises a change notification
            // that carries the previous value, even when the value is already at its default.
            EnableAngleDisplay = false;
            EnablePresetterByDefault = false;
            ModeDisplayGeometries = default(EnumModeDisplayGeometry);
            ModeDisplayToolArticle = default(EnumModeDisplayToolArticle);
            EnableModifyToolDirection = false;
            AutoEraseToolsExists = false;
        }

        /// <summary>
        /// With no name given, the XML element takes the property name. Renaming this property
        /// would stop existing settings files from loading into it.
        /// </summary>
        [XmlElement()]
        public bool EnableAngleDisplay
        {
            get
            {
                return this._EnableAngleDisplay;
            }
            set
            {
                // The old value must be read before the field is overwritten, or OnPropertyChanged
                // would receive the new value twice. There is no equality check, so assigning the
                // same value still raises a notification.
                bool _LastValue = this._EnableAngleDisplay;
                this._EnableAngleDisplay = value;
                this.OnPropertyChanged("EnableAngleDisplay", _LastValue);
            }
        }
        private bool _EnableAngleDisplay;

        [XmlElement()]
        public bool EnableModifyToolDirection
        {
            get
            {
                return this._EnableModifyToolDirection;
            }
            set
            {
                bool _LastValue = this._EnableModifyToolDirection;
                this._EnableModifyToolDirection = value;
                this.OnPropertyChanged("EnableModifyToolDirection", _LastValue);
            }
        }
        private bool _EnableModifyToolDirection;

        [XmlElement()]
        public bool EnablePresetterByDefault
        {
            get
            {
                return this._EnablePresetterByDefault;
            }
            set
            {
                bool _LastValue = this._EnablePresetterByDefault;
                this._EnablePresetterByDefault = value;
                this.OnPropertyChanged("EnablePresetterByDefault", _LastValue);
            }
        }
        private bool _EnablePresetterByDefault;

        [XmlElement()]
        public EnumModeDisplayGeometry ModeDisplayGeometries
        {
            get
            {
                return this._ModeDisplayGeometries;
            }
            set
            {
                // The same capture-then-notify order as the bool setters, here carrying the
                // previous enum value.
                EnumModeDisplayGeometry _LastValue = this._ModeDisplayGeometries;
                this._ModeDisplayGeometries = value;
                this.OnPropertyChanged("ModeDisplayGeometries", _LastValue);
            }
        }
        private EnumModeDisplayGeometry _ModeDisplayGeometries;

        [XmlElement()]
        public EnumModeDisplayToolArticle ModeDisplayToolArticle
        {
            get
            {
                return this._ModeDisplayToolArticle;
            }
            set
            {
                EnumModeDisplayToolArticle _LastValue = this._ModeDisplayToolArticle;
                this._ModeDisplayToolArticle = value;
                this.OnPropertyChanged("ModeDisplayToolArticle", _LastValue);
            }
        }
        private EnumModeDisplayToolArticle _ModeDisplayToolArticle;

        [XmlElement()]
        public bool AutoEraseToolsExists
        {
            get
            {
                return this._AutoEraseToolsExists;
            }
            set
            {
                bool _LastValue = this._AutoEraseToolsExists;
                this._AutoEraseToolsExists = value;
                this.OnPropertyChanged("AutoEraseToolsExists", _LastValue);
            }
        }
        private bool _AutoEraseToolsExists;

    }
}
