using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Library
{
    /// <summary>
    /// The name under which the library views (027 ToolLibraryView, OperationLibraryView) read the
    /// library's storages (Storages).
    /// </summary>
    public partial class Library<T>
    {
        public ObservableCollection<LibraryStorage> LibraryStorages
        {
            get { return Storages; }
        }
    }
}
