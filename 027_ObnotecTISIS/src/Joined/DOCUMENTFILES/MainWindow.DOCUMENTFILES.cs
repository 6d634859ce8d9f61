// The recent documents list the work program document adds its files and
// templates to (MainWindow.MruDocuments): the MRU store of the running main view model.
using Obnotec.TISIS.MRU;

namespace Obnotec.TISIS
{
    public partial class MainWindow
    {
        /// <summary>The view model the window shows (its data context).</summary>
        public static implicit operator MainViewModel(MainWindow _Window)
        {
            return _Window == null ? null : _Window.DataContext as MainViewModel;
        }

        /// <summary>The running application's MRU store; null before the main window has its view model.</summary>
        public static MRUStore MruDocuments
        {
            get
            {
                MainViewModel l_MainViewModel = Obnotec.TISIS.Document.DocumentHost.MainViewModel;
                return l_MainViewModel == null ? null : l_MainViewModel.MRUStore;
            }
        }
    }
}

namespace Obnotec.TISIS.MRU
{
    public partial class MRUStore
    {
        /// <summary>Adds the template to the recent templates (<see cref="AddTemplate"/>).</summary>
        public void Add(Obnotec.DNCLib.Part.Data.PartTemplate _Template, bool _IsLANBENORProject)
        {
            AddTemplate(_Template, _IsLANBENORProject);
        }

        /// <summary>Adds the file to the recent list (<see cref="AddFile"/>).</summary>
        public void Add(string _FileName)
        {
            AddFile(_FileName);
        }

        /// <summary>Adds the file to the recent list (<see cref="AddFile"/>); false when no name is given.</summary>
        public bool TryAdd(string _FileName)
        {
            if (string.IsNullOrEmpty(_FileName))
            {
                return false;
            }
            AddFile(_FileName);
            return true;
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The view model a window shows (its data context), where a window is given for the view model.</summary>
        public static implicit operator MainViewModel(System.Windows.Window _Window)
        {
            return _Window == null ? null : _Window.DataContext as MainViewModel;
        }

        /// <summary>The window that shows this view model (the application's main window).</summary>
        public System.Windows.Window MainWindow
        {
            get { return System.Windows.Application.Current == null ? null : System.Windows.Application.Current.MainWindow; }
        }

        /// <summary>The recent files and templates (<see cref="MRUStore"/>).</summary>
        public MRUStore MRU
        {
            get { return this.MRUStore; }
        }

        /// <summary>The recent files list (<see cref="MRUStore"/>).</summary>
        public MRUStore MostRecentFiles
        {
            get { return this.MRUStore; }
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The document side of the application as the sub-program editor document uses it (its views, activation, opening, recent files).</summary>
        public DocumentViewAccess DocumentView
        {
            get { return new DocumentViewAccess(this); }
        }
    }

    /// <summary>The opened views of a main view model, the active one, opening a file and the recent files.</summary>
    public sealed class DocumentViewAccess
    {
        private readonly MainViewModel m_MainViewModel;

        public DocumentViewAccess(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        /// <summary>The opened views.</summary>
        public System.Collections.Generic.IEnumerable<IView> Files
        {
            get { return m_MainViewModel.Views; }
        }

        /// <summary>Brings the view to the front (selects it).</summary>
        public void ActivateFile(IView _View)
        {
            m_MainViewModel.SelectedView = _View;
        }

        /// <summary>Opens a program file (<see cref="MainViewModel.OpenProgram(string, bool, bool, bool, bool)"/>).</summary>
        public Obnotec.TISIS.Document.DocumentBase Open(string _FileName, bool _AddToMRU, bool _NormalizeAfterOpening, bool _CreateView, bool _FillPartVariable)
        {
            return m_MainViewModel.OpenProgram(_FileName, _AddToMRU, _NormalizeAfterOpening, _CreateView, _FillPartVariable);
        }

        /// <summary>Adds the file to the recent files.</summary>
        public void AddToMRU(string _FileName)
        {
            if (m_MainViewModel.MRUStore != null)
            {
                m_MainViewModel.MRUStore.AddFile(_FileName);
            }
        }
    }
}
