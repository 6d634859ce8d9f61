// The main view model reaches its open documents and the views' inner parts through View
// (View.Document.Add(doc): the documents collection; View.GetChildOf<T>(view): the first child
// of that type in the view's visual tree).
using System.Collections.ObjectModel;
using System.Windows;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Utilities;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private MainViewModelViewAccess m_ViewAccess;

        public MainViewModelViewAccess View
        {
            get { return m_ViewAccess ?? (m_ViewAccess = new MainViewModelViewAccess(this)); }
        }
    }

    public class MainViewModelViewAccess
    {
        private readonly MainViewModel m_MainViewModel;

        public MainViewModelViewAccess(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        /// <summary>The documents open in the application.</summary>
        public ObservableCollection<DocumentBase> Document
        {
            get { return m_MainViewModel.Documents; }
        }

        /// <summary>The first element of type T in the visual tree below _Parent; null if none.</summary>
        public T GetChildOf<T>(DependencyObject _Parent) where T : DependencyObject
        {
            return _Parent == null ? null : VisualTreeUtilities.FindVisualChild<T>(_Parent);
        }
    }
}
