using System.Collections.ObjectModel;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Package.Model;
using TISIS.TspkManager;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    /// <summary>
    /// The form in which the support management view reads a TSPK package into a result
    /// (ReadTspk): the tool support reader of the TSPK manager (<see cref="TspkManager.GetToolSupport"/>),
    /// with the lock that guards adding the packages' articles.
    /// </summary>
    internal static class TspkManagerHelper
    {
        /// <summary>The reading options: the shared lock the reader takes while adding articles.</summary>
        public static readonly object DefaultOptions = new object();

        public static void ReadTspk(string _FileName, TspkManagerResult _Result, EnumTspkType _TspkType, object _Options)
        {
            TspkManager.GetToolSupport(_FileName, _Result, _TspkType, _Options ?? DefaultOptions);
        }
    }

    internal static class TspkManagerResultNamesCatalog
    {
        extension(TspkManagerResult _Result)
        {
            /// <summary>The packages read, per machine type name (<see cref="TspkManagerResult.MachineToolSupports"/>).</summary>
            public ObservableDictionary<string, ObservableCollection<SupportPackage>> MachineSupportSettings => _Result.MachineToolSupports;
        }
    }
}

namespace Obnotec.TISIS.Package.Model
{
    internal static class InfoPackageNamesCatalog
    {
        extension(InfoPackage)
        {
            /// <summary>The name of a package file: its file name without the extension.</summary>
            public static string GetNameFromPath(string _Path)
            {
                return System.IO.Path.GetFileNameWithoutExtension(_Path);
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    /// <summary>
    /// The TSPK catalogue service of the add-package window: the user's TSPK folder (the general
    /// settings' TspkUserPath) and the catalogue read from the default and user folders
    /// (<see cref="TspkManager.InitializeToolSupport(string)"/>).
    /// </summary>
    internal static class TspkManagerService
    {
        public static string GetTspkPath()
        {
            MainViewModel l_Main = MainViewModel.Instance;
            return l_Main != null && l_Main.Settings != null && l_Main.Settings.General != null ? l_Main.Settings.General.TspkUserPath : string.Empty;
        }

        public static TspkManagerResult GetTspkCatalog()
        {
            return TspkManager.InitializeToolSupport(GetTspkPath());
        }
    }

    /// <summary>Adds a package file to a catalogue read before (<see cref="TspkManager.GetToolSupport"/>).</summary>
    internal static class TspkManagerCommands
    {
        public static void AddPackage(string _PackagePath, TspkManagerResult _Catalog, EnumTspkType _TspkType, string _TspkPath)
        {
            TspkManager.GetToolSupport(_PackagePath, _Catalog, _TspkType, Obnotec.TISIS.Controls.SupportManagement.TspkManagerHelper.DefaultOptions);
        }
    }

    internal static class TspkCatalogNames
    {
        extension(TspkManagerResult _Result)
        {
            /// <summary>The packages of the catalogue, per machine type name (<see cref="TspkManagerResult.MachineToolSupports"/>).</summary>
            public ObservableDictionary<string, ObservableCollection<SupportPackage>> Catalog => _Result.MachineToolSupports;
        }
    }
}
