// Names the main view model reads: the help's language (the LCID of the current language) and a machine's
// name for the help (its machine infos type); a machine's ISO type (IsoType) compared with the Mastercam ISO type
// (EnumISOType.MASTERCAM = EnumIsoType.MasterCam); the tools settings' "show machining coordinates" check box
// (ShowCoordsMachining, a stored tools setting) read as GetSelectedShowCoordsMachiningCheckbox.
using System.Reflection;
using System.Xml.Serialization;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS
{
    /// <summary>ISO types as the help opening names them.</summary>
    internal static class EnumISOType
    {
        public static EnumIsoType MASTERCAM
        {
            get { return EnumIsoType.MasterCam; }
        }
    }

    internal static class MachineBaseISOTypeExtensions
    {
        extension(MachineBase _Machine)
        {
            /// <summary>The ISO type of the machine (IsoType).</summary>
            public EnumIsoType ISOType
            {
                get { return _Machine.IsoType; }
            }

            /// <summary>The machine's name as the help data takes it: its machine type in the machine infos (TRIMachineType).</summary>
            public SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType Name
            {
                get { return _Machine.TRIMachineType; }
            }
        }
    }

    public partial class MainViewModel
    {
        /// <summary>Whether the machining coordinates are shown (tools settings).</summary>
        public bool GetSelectedShowCoordsMachiningCheckbox()
        {
            return Settings.Edition.Tools.ShowCoordsMachining;
        }
    }
}

namespace Obnotec.TISIS.Help
{
    public partial class HelpManager
    {
        private readonly HelpSettings m_Settings = new HelpSettings();

        /// <summary>The settings the help is asked with.</summary>
        public HelpSettings Settings
        {
            get { return m_Settings; }
        }

        public sealed class HelpSettings
        {
            /// <summary>The LCID of the application's current language.</summary>
            public int Language
            {
                get { return Obnotec.TISIS.Localization.LocalizationManager.Instance.CurrentLanguage.LCID; }
            }
        }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class ToolsSettings
    {
        private bool showCoordsMachining;

        /// <summary>Whether the machining coordinates are shown.</summary>
        [XmlElement]
        public bool ShowCoordsMachining
        {
            get { return this.showCoordsMachining; }
            set
            {
                bool oldValue = this.showCoordsMachining;
                this.showCoordsMachining = value;
                this.OnPropertyChange(MethodBase.GetCurrentMethod(), oldValue, value);
            }
        }
    }
}
