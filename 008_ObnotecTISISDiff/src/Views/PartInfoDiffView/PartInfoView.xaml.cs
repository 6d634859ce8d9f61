using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Views.CanalsView;

namespace Obnotec.TISISDiff.Views.PartInfoDiffView
{
    /// <summary>
    /// Sub view of a document listing the part information of both files side by side
    /// (DocumentView.MainPartInfo, its DataContext), as the ISO and tools sub views do for theirs.
    /// </summary>
    public partial class PartInfoView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        private MainViewModel mMainViewModel;
        private UserControl mMenuBar;
        private bool mVisibleInMainMenu;
        private bool mIsSelected;

        public PartInfoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing is saved from this view.
        /// </summary>
        public void Save()
        {
        }

        public void Dispose()
        {
        }

        public string Label => LocalizationManager.GetLocalizedString("PartInfoDiffViewHeader", false);

        public UserControl View => this;

        public UserControl MenuBar
        {
            get => mMenuBar;
            set
            {
                mMenuBar = value;
                OnPropertyChanged(nameof(MenuBar));
            }
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }

        /// <summary>No image is shipped for this view.</summary>
        public ImageSource Image => null;

        public ImageSource ImageSelected => null;

        public EnumViewAlignment Alignment => EnumViewAlignment.Top;

        public bool VisibleInMainMenu
        {
            get => mVisibleInMainMenu;
            set
            {
                mVisibleInMainMenu = value;
                OnPropertyChanged(nameof(VisibleInMainMenu));
            }
        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
        }

        public ObservableCollection<IView> SubViews => new ObservableCollection<IView>();

        public bool IsChildExpanded => false;

        public bool IsSelected
        {
            get => mIsSelected;
            set
            {
                mIsSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public bool IsClosable => false;

        public bool Close()
        {
            return false;
        }

        public EnumTypeDiff DiffType => EnumTypeDiff.PartInfosDiff;

        public MainViewModel MainViewModel
        {
            get => mMainViewModel;
            set
            {
                mMainViewModel = value;
                OnPropertyChanged(nameof(MainViewModel));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
