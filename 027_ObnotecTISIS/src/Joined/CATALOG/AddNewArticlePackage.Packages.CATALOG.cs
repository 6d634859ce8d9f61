// The package import window reads each package file (Serializers), compares it with the packages
// already in the machine tools folder per machine type (Dictionaries.Values, read once per folder with
// TspkManager), and records the supports it installs in the TISIS folder's supports settings file.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Package;
using Obnotec.TISIS.Package.Model;
using TISIS.TspkManager;

namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    /// <summary>Reads support packages from their files.</summary>
    internal sealed class Serializers
    {
        private static readonly Serializers s_Instance = new Serializers();

        public static Serializers Instance
        {
            get { return s_Instance; }
        }

        /// <summary>Reads the package of a .tspk stream (<see cref="PackageManager.Open(Stream)"/>).</summary>
        public SupportPackage Deserialize(Stream _Stream)
        {
            return PackageManager.Open(_Stream);
        }
    }

    /// <summary>The packages of a machine tools folder, per machine type name.</summary>
    internal static class Dictionaries
    {
        private static readonly PackageFolders s_Values = new PackageFolders();

        /// <summary>The packages per folder, read once per folder.</summary>
        public static PackageFolders Values
        {
            get { return s_Values; }
        }

        internal sealed class PackageFolders
        {
            private readonly Dictionary<string, ObservableDictionary<string, ObservableCollection<SupportPackage>>> m_Folders =
                new Dictionary<string, ObservableDictionary<string, ObservableCollection<SupportPackage>>>();

            /// <summary>The packages of the folder per machine type name (read with TspkManager the first time).</summary>
            public ObservableDictionary<string, ObservableCollection<SupportPackage>> this[string _Folder]
            {
                get
                {
                    string l_Key = _Folder ?? string.Empty;
                    ObservableDictionary<string, ObservableCollection<SupportPackage>> l_Packages;
                    if (!m_Folders.TryGetValue(l_Key, out l_Packages))
                    {
                        l_Packages = TspkManager.InitializeToolSupport(l_Key).MachineToolSupports;
                        m_Folders[l_Key] = l_Packages;
                    }
                    return l_Packages;
                }
            }

            /// <summary>The packages of the folder for the machine type name; false when the folder has none for it.</summary>
            public bool TryGetValue(string _Folder, string _MachineType, out ObservableCollection<SupportPackage> _Packages)
            {
                _Packages = null;
                ObservableDictionary<string, ObservableCollection<SupportPackage>> l_Packages = this[_Folder];
                return l_Packages != null && l_Packages.TryGetValue(_MachineType, out _Packages);
            }
        }
    }

    /// <summary>The folders the package import uses.</summary>
    public sealed class PackageConfigurationInfo
    {
        /// <summary>The machine tools folder the packages are installed in: the user's TSPK folder.</summary>
        public string MachineToolsDirectoryDest
        {
            get { return TspkManagerService.GetTspkPath(); }
        }
    }

    /// <summary>The folders of the application.</summary>
    internal static class SpecialDirectoryManager
    {
        /// <summary>The TISIS folder of the user's configuration.</summary>
        public static string GetTISIS_Dir()
        {
            return PathManager.Instance.GetPath(EnumConfigurationPath.USER_CONFIGURATION_FOLDER);
        }
    }

    public partial class AddNewArticlePackage
    {
        /// <summary>The application's popup, named here where the Controls.PopupWindow namespace would hide it.</summary>
        private sealed class PopupWindow : Obnotec.TISIS.Common.Windows.PopupWindow
        {
            public PopupWindow(string _Text, string _Title, MessageBoxButton _Buttons, MessageBoxImage _Icon, bool _ShowCloseButton)
                : base(_Text, _Title, _Buttons, _Icon, _ShowCloseButton)
            {
            }
        }
    }

    internal static class SupportPackageArticleNamesCatalog
    {
        extension(SupportPackage _Package)
        {
            /// <summary>The package's default article: its package file (the header's TspkFileName, as the package file watcher names it).</summary>
            public string DefaultArticleNumber => _Package.InfoPackage != null ? _Package.InfoPackage.TspkFileName : string.Empty;
        }

        extension(ToolSupport)
        {
            /// <summary>The article number of a support of a first-version (OTM 1) package: its support number.</summary>
            public static string GetArticleNumberForOTMversion1(ToolSupport _Support)
            {
                return _Support != null ? _Support.SupportNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
            }
        }

        extension(InfoPackage)
        {
            /// <summary>The tool article number of a package: its header's support number.</summary>
            public static string GetToolArticleNumberFromPackage(SupportPackage _Package)
            {
                return _Package != null && _Package.InfoPackage != null
                    ? _Package.InfoPackage.SupportNumber.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    : string.Empty;
            }
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private readonly Controls.AddNewArticlePackages.PackageConfigurationInfo m_ConfigurationInfo = new Controls.AddNewArticlePackages.PackageConfigurationInfo();

        /// <summary>The folders the package import uses.</summary>
        public Controls.AddNewArticlePackages.PackageConfigurationInfo ConfigurationInfo => m_ConfigurationInfo;
    }
}
