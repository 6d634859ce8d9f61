/*
 * Holds the user's tooling-management options: four on/off switches, two display modes and a
 * choice about keeping the existing program tools. The options are exposed as XML-element
 * properties so the object can be stored and loaded as XML. Every setter stores the new value and
 * then reports the old and new values to OnPropertyChange in SettingBase. The constructor applies
 * the defaults, and Clone builds on that by creating a fresh instance and then copying each value
 * across through the same setters.
 */
using Obnotec.TISIS.Common.Settings;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml;

namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// Tools Settings
    /// Configuration file for Tooling Management
    /// </summary>
    public partial class ToolsSettings : SettingBase
    {
        /// <summary>
        /// Backing fields for the public properties. The code here writes them only inside the
        /// setters, so every change goes through OnPropertyChange.
        /// </summary>
        private bool enablePresetterByDefault;

        private EnumModeDisplayGeometry modeDisplayGeometries;

        private bool enableModifyToolDirection;

        private bool autoEraseToolsExists;

        private bool enableAngleDisplay;

        private EnumModeDisplayToolArticle modeDisplayToolArticle;

        private bool alwaysKeepExistingProgramTools;

        public ToolsSettings()
        {
            // Every instance starts from the defaults. An XML reader that uses this parameterless
            // constructor therefore keeps the default value for any element that is absent from
            // the file.
            this.ResetDefault();
        }

        /// <summary>
        /// Make a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The new instance has already run ResetDefault. Each of the seven values is then
            // overwritten through its setter, so the copy raises its own change reports. All
            // values are bool or enum, so the copy shares no state with the source.
            ToolsSettings target = new ToolsSettings();
            target.EnablePresetterByDefault = this.EnablePresetterByDefault;
            target.ModeDisplayGeometries = this.ModeDisplayGeometries;
            target.EnableModifyToolDirection = this.EnableModifyToolDirection;
            target.AutoEraseToolsExists = this.AutoEraseToolsExists;
            target.EnableAngleDisplay = this.EnableAngleDisplay;
            target.ModeDisplayToolArticle = this.ModeDisplayToolArticle;
            target.AlwaysKeepExistingProgramTools = this.AlwaysKeepExistingProgramTools;
            return target;
        }

        /// <summary>
        /// Upgrade the configuration from one version to another
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }

        /// <summary>
        /// Reset configuration to default values
        /// </summary>
        public override void ResetDefault()
        {
            // Defaults: every switch is off except AlwaysKeepExistingProgramTools. Both display
            // modes are set to their combined options.
            this.EnablePresetterByDefault = false;
            this.AutoEraseToolsExists = false;
            this.ModeDisplayGeometries = EnumModeDisplayGeometry.AbsoluteAndRelative;
            this.ModeDisplayToolArticle = EnumModeDisplayToolArticle.CNCAndProjectionArticle;
            this.EnableModifyToolDirection = false;
            this.EnableAngleDisplay = false;
            this.AlwaysKeepExistingProgramTools = true;
        }

        /// <summary>
        /// Each property is serialized as a child element named after the property. The private
        /// fields carry no attribute and are not serialized themselves.
        /// </summary>
        [XmlElement]
        public bool EnableAngleDisplay
        {
            get { return this.enableAngleDisplay; }
            set
            {
                // The old value is captured before assignment so both values can be handed to
                // OnPropertyChange.
                bool oldValue = this.enableAngleDisplay;
                this.enableAngleDisplay = value;
                // Inside a setter, GetCurrentMethod returns the set accessor, such as
                // set_EnableAngleDisplay, which tells OnPropertyChange which property changed. The
                // call is made even when the new value equals the old one.
                this.OnPropertyChange(MethodBase.GetCurrentMethod(), oldValue, value);
            }
        }

        [XmlElement]
        public bool EnableModifyToolDirection
        {
            get { return this.enableModifyToolDirection; }
            set
            {
                bool oldValue = this.enableModifyToolDirection;
                this.enableModifyToolDirection = value;
                this.OnPropertyChange(MethodBase.GetCurrentMethod(), oldValue, value);
            }
        }

        /// <summary>
        /// Enable Cutting tool presetter by default        
        /// </summary>
        [XmlElement]
        public bool EnablePresetterByDefault
        {
            get { return this.enablePresetterByDefault; }
            set
            {
                bool oldValue = this.enablePresetterByDefault;
                this.enablePresetterByDefault = value;
                this.OnPropertyChange(MethodBase.GetCurrentMethod(), oldValue, value);
            }
        }

        [XmlElement]
        public EnumModeDisplayGeometry ModeDisplayGeometries
        {
            get { return modeDisplayGeometries; }
            set
            {
                // Same pattern as the bool properties, with the enum type carried as the old and
                // new values.
                EnumModeDisplayGeometry oldValue = this.modeDisplayGeometries;
                this.modeDisplayGeometries = value;
                this.OnPropertyChange(MethodBase.GetCurrentMethod(), oldValue, value);
            }
        }

        [XmlElement]
        public EnumModeDisplayToolArticle ModeDisplayToolArticle
        {
            get { return modeDisplayToolArticle; }
            set
            {
                EnumModeDisplayToolArticle oldValue = this.modeDisplayToolArticle;
                this.modeDisplayToolArticle = value;
                this.OnPropertyChange(MethodBase.GetCurrentMethod(), oldValue, value);
            }
        }

        [XmlElement]
        public bool AutoEraseToolsExists
        {
            get { return this.autoEraseToolsExists; }
            set
            {
                bool oldValue = this.autoEraseToolsExists;
                this.autoEraseToolsExists = value;
                this.OnPropertyChange(MethodBase.GetCurrentMethod(), oldValue, value);
            }
        }

        [XmlElement]
        public bool AlwaysKeepExistingProgramTools
        {
            get { return this.alwaysKeepExistingProgramTools; }
            set
            {
                bool oldValue = this.alwaysKeepExistingProgramTools;
                this.alwaysKeepExistingProgramTools = value;
                this.OnPropertyChange(MethodBase.GetCurrentMethod(), oldValue, value);
            }
        }
    }
}
