// Members the main view model's files call that stood nowhere, written from their
// callers: the feature dialog's machine id, the options the extranet cycle is read from, the run mode
// of the catalog views, the program file extensions of the in-memory opening.
using System;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Controls.FeatureManagement
{
    public partial class MachineFeature
    {
        /// <summary>The id of the machine whose features are shown (IMachine.GetMachineId).</summary>
        public int MachineId { get; set; }
    }
}

namespace Obnotec.TISIS
{
    internal static class MachineIdExtensions
    {
        extension(IMachine _Machine)
        {
            /// <summary>The id a machine is named by: its machine type number (as IMachine.UniqueID).</summary>
            public int GetMachineId()
            {
                return (int)_Machine.DncLibMachineType;
            }
        }
    }

    /// <summary>How the program runs: External = started by another application (its catalog views stay hidden).</summary>
    public enum EnumRunMode
    {
        External = 1
    }
}

namespace Obnotec.TISIS.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>How the program runs (a saved setting; no default is given).</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public Obnotec.TISIS.EnumRunMode RunMode
        {
            get
            {
                object lValue = this["RunMode"];
                if (lValue is Obnotec.TISIS.EnumRunMode)
                    return (Obnotec.TISIS.EnumRunMode)lValue;
                throw new NotSupportedException("Settings.RunMode: the setting's default value is not in the source.");
            }
            set { this["RunMode"] = value; }
        }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        private SettingsOptions m_Options = new SettingsOptions();

        /// <summary>The program's options (the extranet cycle).</summary>
        [System.Xml.Serialization.XmlElement]
        public SettingsOptions Options
        {
            get { return m_Options; }
            set { m_Options = value ?? new SettingsOptions(); }
        }
    }

    /// <summary>The program's options.</summary>
    public class SettingsOptions
    {
        /// <summary>
        /// The time between two polling cycles of the extranet (SolroTroExtranetService.UpdateHeartbeat);
        /// by default the service's own polling period (232 * 4 * 4 s).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan TimeBetweenCyclesOfRIExtranet { get; set; } = TimeSpan.FromSeconds(232 * 4 * 4);

        /// <summary>The extranet cycle as stored (milliseconds).</summary>
        [System.Xml.Serialization.XmlElement("TimeBetweenCyclesOfRIExtranet")]
        public double TimeBetweenCyclesOfRIExtranetMilliseconds
        {
            get { return TimeBetweenCyclesOfRIExtranet.TotalMilliseconds; }
            set { TimeBetweenCyclesOfRIExtranet = TimeSpan.FromMilliseconds(value); }
        }
    }
}

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        /// <summary>The localized texts of the program (MainViewModel.OpenProgramWithContent: Resources.I18N.Strings).</summary>
        internal static class I18N
        {
            /// <summary>Localized file texts (not in the sources).</summary>
            internal static class Strings
            {
                /// <summary>The extension of macro program files.</summary>
                internal static string File_MacroExtensions { get { throw new NotSupportedException("Resource text File_MacroExtensions is not available."); } }

                /// <summary>The extension of ISO program files.</summary>
                internal static string File_ISOExtensions { get { throw new NotSupportedException("Resource text File_ISOExtensions is not available."); } }
            }
        }
    }
}

namespace Obnotec.TISIS
{
    using System.Collections.Generic;
    using Obnotec.DNCLib;
    using Obnotec.TISIS.Document;

    public partial class MainViewModel
    {
        /// <summary>
        /// The machines documents are created and opened for (the machine database, GetMachines); the
        /// monitored machines stay MachineMonitors.
        /// </summary>
        public IEnumerable<IMachine> Machines
        {
            get { return GetMachines(); }
        }

        /// <summary>
        /// Gives a catalog document that has no machine yet the machine of its catalog's machine type
        /// (as a program document takes its machine, ProgramDocumentBase.SetMachine); a catalog of no
        /// machine type keeps none.
        /// </summary>
        public void AddMachineToDocumentIfMachineOrDNCCatalog(ArticleCatalogDocument _Document)
        {
            if (_Document == null || _Document.Machine != null || _Document.ArticleCatalog == null)
            {
                return;
            }
            EnumMachineType lMachineType = _Document.ArticleCatalog.Type;
            if (lMachineType == EnumMachineType.UNKNOWN || lMachineType == EnumMachineType.ISOSTANDARD)
            {
                return;
            }
            _Document.Machine = (MachineBase)Obnotec.DNCLib.Machine.Machine.Create(lMachineType);
        }
    }

    internal static class MachineNodeExtensions
    {
        extension(IMachine _Machine)
        {
            /// <summary>The identifier a part template names its machine by: the machine type (PartTemplateMachine.Identifier).</summary>
            public EnumMachineType MachineNodeIdentifier
            {
                get { return _Machine.DncLibMachineType; }
            }
        }

        extension(PartTemplateMachine _TemplateMachine)
        {
            /// <summary>The identifier of the template's machine: its machine type.</summary>
            public EnumMachineType Identifier
            {
                get { return _TemplateMachine.MachineType; }
            }
        }
    }
}

// The tool-package start of the main view model (InitializeToolSupport): the packages are read under the
// tool-package root of the machine environment the program runs in (its Supports folder, where the tools
// tab installs packages: MainViewModel.InstallTspk), the folder of the supports settings is created.
namespace Obnotec.TISIS
{
    using System.IO;
    using global::TISIS.TspkManager;
    using Obnotec.TISIS.Common.PathConfiguration;
    using Obnotec.TISIS.Controls.SupportManagement;

    /// <summary>Reads the tool packages of a machine environment.</summary>
    public sealed class TspkManagerController
    {
        private static readonly TspkManagerController s_Instance = new TspkManagerController();

        public static TspkManagerController Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The tool-package root of a machine environment folder: its Supports folder.</summary>
        public string GetTspkRootDir(string _MachinePath)
        {
            return Path.Combine(_MachinePath ?? string.Empty, "Supports");
        }

        /// <summary>The packages of the application's default folder and of the given root (TspkManager.InitializeToolSupport).</summary>
        public TspkManagerResult CheckTspkPackage(string _TspkRootDir)
        {
            return TspkManager.InitializeToolSupport(_TspkRootDir);
        }
    }

    /// <summary>The package configuration steps of the TSPK manager.</summary>
    public sealed class TspkManagerConfiguration
    {
        /// <summary>Creates the folder the packages' settings (the supports settings file) are kept in.</summary>
        public void CreateDirectoryPackageConfigurationPath(TspkManagerResult _Result)
        {
            string lSettingsPath = PathManager.Instance.GetPath(EnumConfigurationPath.SupportsSettingsFolder);
            string lDirectory = string.IsNullOrEmpty(lSettingsPath) ? null : Path.GetDirectoryName(lSettingsPath);
            if (!string.IsNullOrEmpty(lDirectory) && !Directory.Exists(lDirectory))
            {
                Directory.CreateDirectory(lDirectory);
            }
        }
    }

    public static class TspkManagerExtensions
    {
        private static readonly TspkManagerConfiguration s_Configuration = new TspkManagerConfiguration();

        extension(TspkManager)
        {
            /// <summary>The package configuration steps of the TSPK manager.</summary>
            public static TspkManagerConfiguration Instance
            {
                get { return s_Configuration; }
            }
        }
    }

    /// <summary>The machine environment the program runs in.</summary>
    public sealed class NetworkMachine
    {
        private readonly MachineEnvironmentPaths m_Paths = new MachineEnvironmentPaths();

        /// <summary>The machine's environment folder.</summary>
        public string Path
        {
            get { return m_Paths.EnvironmentFolderPath; }
        }
    }

    public static class NetworkManagerMachineExtensions
    {
        private static readonly NetworkMachine s_Machine = new NetworkMachine();

        extension(Obnotec.TISIS.Services.SolroTro.NetworkManager _NetworkManager)
        {
            /// <summary>The machine environment the program runs in.</summary>
            public NetworkMachine Machine
            {
                get { return s_Machine; }
            }
        }
    }

    public partial class MainViewModel
    {
        /// <summary>Activates the templates of the tool packages (what it activates is not in the sources).</summary>
        private void ActivateTrilogyTemplates()
        {
            throw new NotSupportedException("MainViewModel.ActivateTrilogyTemplates: the templates it activates are not in the source.");
        }

        /// <summary>Sets up the measure points of the supports (their definition is not in the sources).</summary>
        private void InitMeasurePoints()
        {
            throw new NotSupportedException("MainViewModel.InitMeasurePoints: the measure points are not in the source.");
        }

        /// <summary>Refreshes the menu of the open documents and views (the lists bound to Documents and Views).</summary>
        public void GenerateDocumentsAndViewsMenu()
        {
            OnPropertyChanged(nameof(Documents));
            OnPropertyChanged(nameof(Views));
        }
    }

    internal static class ProgramDocumentLicenseExtensions
    {
        extension(Obnotec.TISIS.Document.ProgramDocumentBase _Document)
        {
            /// <summary>The application option a user needs for the document's kind (not in the sources).</summary>
            public Obnotec.TISIS.Right.EnumApplicationOption Type
            {
                get { throw new NotSupportedException("ProgramDocumentBase.Type: the application option of a document kind is not in the source."); }
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    internal static class ProgramDocumentInfoExtensions
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>
            /// Writes the informations of a document created from a template into its part file: the time of
            /// creation and the author (the current user, else the default user), as a new PTO document does.
            /// </summary>
            public void SetDocumentInfo()
            {
                Obnotec.DNCLib.Part.Data.PartFile lFile = _Document.File;
                if (lFile == null)
                {
                    return;
                }
                PartInfosHelper.SetPartFileTime(lFile.PartInfos, (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                var lUser = global::TISIS.UserRights.UserManager.GetUser(global::TISIS.UserRights.UserManager.CurrentUserName);
                PartInfosHelper.SetAuthor(lFile.Header, lUser != null ? lUser.Name : global::TISIS.UserRights.UserManager.DefaultUserName);
            }
        }
    }
}

namespace Obnotec.TISIS
{
    using Obnotec.TISIS.Common.PathConfiguration;

    /// <summary>The machine the program's settings belong to (MainViewModel.InitSupportsSettings).</summary>
    internal static class MachineManager
    {
        private static readonly CurrentMachineConfiguration s_CurrentMachine = new CurrentMachineConfiguration();

        /// <summary>The machine the program runs for.</summary>
        public static CurrentMachineConfiguration GetCurrentMachine()
        {
            return s_CurrentMachine;
        }
    }

    /// <summary>The configuration of the machine the program runs for.</summary>
    internal sealed class CurrentMachineConfiguration
    {
        private readonly MachineIniFile m_IniFile = new MachineIniFile();

        /// <summary>The machine's ini file.</summary>
        public MachineIniFile IniFile
        {
            get { return m_IniFile; }
        }
    }

    /// <summary>The ini file of a machine.</summary>
    internal sealed class MachineIniFile
    {
        /// <summary>The path of the ini file (its name and place are not in the sources).</summary>
        public string Path
        {
            get { throw new NotSupportedException("MachineIniFile.Path: the machine's ini file is not in the source."); }
        }
    }

    internal static class PathConfigurationManagerExtensions
    {
        extension(PathConfigurationManager)
        {
            /// <summary>The configured path of the entry for the machine of the ini file (PathManager's configuration).</summary>
            public static string GetPath(string _IniFilePath, EnumConfigurationPath _Configuration)
            {
                return PathManager.InstanceOf[_Configuration];
            }
        }
    }

    internal static class TRIMachineConfigurationExtensions
    {
        extension(Obnotec.TISIS.Monitoring.TRIMachine _Machine)
        {
            /// <summary>Refreshes the names of the machine's configuration files (what they are is not in the sources).</summary>
            public void UpdateConfigurationFileName()
            {
                throw new NotSupportedException("TRIMachine.UpdateConfigurationFileName: the machine's configuration files are not in the source.");
            }
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private readonly Obnotec.TISIS.Document.DocumentMachineBackend m_MachineBackend = new Obnotec.TISIS.Document.DocumentMachineBackend();

        /// <summary>The backend that writes the documents' programs as ISO files.</summary>
        public Obnotec.TISIS.Document.DocumentMachineBackend MachineBackend
        {
            get { return m_MachineBackend; }
        }
    }
}
