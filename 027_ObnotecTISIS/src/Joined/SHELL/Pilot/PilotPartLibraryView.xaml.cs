using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Pilot;

namespace Obnotec.TISIS.Views.Pilot.PartLibraryView
{
    /// <summary>
    /// The pilot's part library (App adds it to the main view model's views): the part library of the
    /// local machine, with the part library menu bar.
    /// </summary>
    public partial class PilotPartLibraryView : System.Windows.Controls.UserControl, IPilotView, IDisposable
    {
        private MainViewModel mMainViewModel;
        private bool mIsSelected;
        private bool mVisibleInMainMenu = true;

        public PilotPartLibraryView()
        {
            InitializeComponent();
            LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;
        }

        private void LocalizationManager_LanguageChanged(object _Sender, EventArgs _E)
        {
            OnPropertyChanged("Label");
        }

        public global::TISIS.MachineBackend.Access.Data.Enum.EnumCncModeRead[] AllowModes { get { return new[] { global::TISIS.MachineBackend.Access.Data.Enum.EnumCncModeRead.Mdi }; } }
        public bool MustShowKeyboard { get { return false; } }

        public MainViewModel MainViewModel
        {
            get { return mMainViewModel; }
            set { mMainViewModel = value; OnPropertyChanged("MainViewModel"); }
        }

        public Brush MainMenuSelectedColor { get { return Application.Current.Resources["MahApps.Brushes.AccentBase"] as Brush; } }
        public Brush MainMenuColor { get { return Application.Current.Resources["MahApps.Brushes.Accent3"] as Brush; } }
        public string Label { get { return LocalizationManager.GetLocalizedString("PilotPartLibrary"); } }
        public System.Windows.Controls.UserControl View { get { return this; } }

        /// <summary>A new menu bar bound to the current main view model on each read.</summary>
        public System.Windows.Controls.UserControl MenuBar { get { return new PilotPartLibraryMenuBar { MainViewModel = MainViewModel }; } }

        public void Show() { }
        public void Hide() { }
        public ImageSource LauncherImage { get { return null; } }
        public ImageSource LauncherImageSelected { get { return null; } }
        public FrameworkElement KeyboardView { get { return null; } }
        public int Badge { get { return 0; } }
        public ImageSource Image { get { return null; } }
        public ImageSource ImageSelected { get { return null; } }
        public EnumViewAlignment Alignment { get { return EnumViewAlignment.Left; } }
        public bool VisibleInMainMenu { get { return mVisibleInMainMenu; } set { mVisibleInMainMenu = value; OnPropertyChanged("VisibleInMainMenu"); } }

        /// <summary>Shows the part library of the main view model's local machine, and follows a change of it.</summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            this.MainViewModel = _MainViewModel;
            this.partLibraryView.SelectedMachine = _MainViewModel.LocalMachineMonitor;
            _MainViewModel.PropertyChanged += MainViewModel_PropertyChanged;
        }

        private void MainViewModel_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == "LocalMachineMonitor")
                this.partLibraryView.SelectedMachine = this.MainViewModel.LocalMachineMonitor;
        }

        public ObservableCollection<IView> SubViews { get { return new ObservableCollection<IView>(); } }
        public bool IsChildExpanded { get { return false; } }
        public bool IsSelected { get { return mIsSelected; } set { mIsSelected = value; OnPropertyChanged("IsSelected"); } }
        public bool IsClosable { get { return false; } }
        public bool Close() { return false; }
        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands { get { return new MahApps.Metro.Controls.WindowCommands(); } }
        public MahApps.Metro.Controls.WindowCommands RightWindowCommands { get { return new MahApps.Metro.Controls.WindowCommands(); } }
        public MahApps.Metro.Controls.FlyoutsControl Flyouts { get { return new MahApps.Metro.Controls.FlyoutsControl(); } }
        public void ProcessKeyboardShortcut(System.Windows.Input.KeyEventArgs _EventArgs) { }
        public bool IsLiteView { get { return false; } }
        public System.Windows.Controls.UserControl ViewControlContext { get { return null; } }
        public EnumPilotViewActivity Activity { get { return EnumPilotViewActivity.Default; } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        public void Dispose()
        {
            LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;
            if (MainViewModel != null)
                MainViewModel.PropertyChanged -= MainViewModel_PropertyChanged;
        }
    }
}
