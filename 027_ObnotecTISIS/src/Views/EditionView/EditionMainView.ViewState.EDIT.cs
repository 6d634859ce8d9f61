// View states the edition view's keyboard shortcuts toggle.
namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        private bool m_IsSideBarVisible = true;
        private bool m_IsLiteViewMode;
        private bool m_IsOpenClosedDataVisible;

        /// <summary>True while the view shows the open/closed data of the analysis.</summary>
        public bool IsOpenClosedDataVisible
        {
            get { return m_IsOpenClosedDataVisible; }
            set
            {
                m_IsOpenClosedDataVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Set once InitializeComponent has built the view.</summary>
        private bool isInitialized;

        /// <summary>The main view model the view works against.</summary>
        public MainViewModel ViewModel
        {
            get { return viewModel; }
        }

        /// <summary>True when the view follows the changes of its document's programs.</summary>
        public bool ObserveChanges { get; set; }

        /// <summary>The active channel editor of the view, or null.</summary>
        public ISOTextEditor.ProgramEditor CurrentProgramEditor
        {
            get { return System.Linq.Enumerable.FirstOrDefault(EditionControl.Items, _Editor => _Editor.IsActive); }
        }

        /// <summary>True while the side bar of the edition view is shown.</summary>
        public bool IsSideBarVisible
        {
            get { return m_IsSideBarVisible; }
            set
            {
                m_IsSideBarVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>True while the edition view shows its light layout.</summary>
        public bool IsLiteViewMode
        {
            get { return m_IsLiteViewMode; }
            set
            {
                m_IsLiteViewMode = value;
                OnPropertyChanged();
            }
        }
    }
}
