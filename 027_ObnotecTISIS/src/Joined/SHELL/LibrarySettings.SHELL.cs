// The names the library settings view uses: the operation storages (LibraryStorages), the tool storages
// (LibraryStorageTypeMatch) and a storage's folder (Key), as the storage dialog edits them.
using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class LibrarySettings
    {
        public ObservableCollection<LibraryStorageSettings> LibraryStorages
        {
            get { return OperationStorages; }
        }

        public ObservableCollection<LibraryStorageSettings> LibraryStorageTypeMatch
        {
            get { return ToolStorages; }
        }
    }

    public partial class LibraryStorageSettings
    {
        /// <summary>The storage's folder (Path).</summary>
        public string Key
        {
            get { return Path; }
            set { Path = value; }
        }
    }
}

namespace Obnotec.TISIS.Controls.Library
{
    public partial class LibraryStorageSettingDialog
    {
        /// <summary>The library name entered (LibraryName).</summary>
        public new string Name
        {
            get { return LibraryName; }
            set { LibraryName = value; }
        }

        /// <summary>The library folder entered (LibraryPath).</summary>
        public string Key
        {
            get { return LibraryPath; }
            set { LibraryPath = value; }
        }
    }
}
