/*
 * A diagnostics page for the pilot shell that exposes its label, icons, menu bar, allowed CNC
 * modes and window chrome through fixed or freshly built values. Initialize must run first: it
 * stores the main view model and picks up the NC controller from the model's services. The view
 * raises PropertyChanged for its settable state and for MenuBar when the language changes, so
 * bindings rebuild the menu bar. Dispose detaches the static language handler attached in the
 * constructor.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using TISIS.MachineBackend.Access.Data.Enum;
using Obnotec.TISIS.Common.Enum;
using Obnotec.TISIS.Keyboard.Common;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Pilot;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.Setup;
using TISIS.Localization;

namespace Obnotec.TISIS.Views.Pilot.DiagnosticView
{
    /// <summary>
    /// Logique d'interaction pour PilotDiagnosticView.xaml
    /// </summary>
    public partial class PilotDiagnosticView : UserControl, IPilotView, IView, IDisposable, INotifyPropertyChanged
    {
        private MainViewModel mMainViewModel;
        private bool mIsSelected;
        private NCController mNCController;
        private int mBadge;

        #region Default CTOR
        public PilotDiagnosticView()
        {
            InitializeComponent();
            // The handler is attached to a static event, so it keeps this view reachable until
            // Dispose removes it.
            LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;
        }
        void LocalizationManager_LanguageChanged(object sender, EventArgs e)
        {
            // Raising MenuBar makes bindings read the getter again, which builds a new menu bar
            // whose texts are resolved in the new language.
            OnPropertyChanged("MenuBar");
        }
        #endregion // Default CTOR)

        #region Public Properties
        public EnumCncModeRead[] AllowModes
        {
            // A new array is built on each read, and SET is the only mode it holds.
            get
            {
                EnumCncModeRead[] Res = { EnumCncModeRead.SET };
                return Res;
            }
        }
        public MainViewModel MainViewModel
        {
            get { return mMainViewModel; }
            set
            {
                mMainViewModel = value;
                OnPropertyChanged("MainViewModel");
            }
        }

        public bool MustShowKeyboard
        {
            get { return false; }
        }

        public System.Windows.Media.Brush MainMenuSelectedColor
        {
            // This needs a SolidColorBrush under this resource key, because the as-cast yields
            // null otherwise and reading Color then throws. A new brush is built on every read, so
            // callers never share the resource instance.
            get { return new System.Windows.Media.SolidColorBrush((System.Windows.Application.Current.Resources["ObnotecYellowBrush"] as System.Windows.Media.SolidColorBrush).Color); }
        }

        public System.Windows.Media.Brush MainMenuColor
        {
            get { return new System.Windows.Media.SolidColorBrush((System.Windows.Application.Current.Resources["DarkGrayBrush"] as System.Windows.Media.SolidColorBrush).Color); }
        }
        
        public string Label
        {
            get { return global::TISIS.Localization.TISIS_Base.Pilot_Diagnostics; }
        }
        public UserControl View
        {
            get { return this; }
        }
        public UserControl MenuBar
        {
            // Each read creates a separate menu bar that takes the view model current at that
            // moment, and a later change to MainViewModel does not reach bars already handed out.
            get
            {
                PilotDiagnosticMenuBar MenuBar = new PilotDiagnosticMenuBar();
                MenuBar.MainViewModel = MainViewModel;
                return MenuBar;
            }
        }

        public void Show()
        {
            // While this control is visible the shared keyboard is hidden, and while it is not
            // visible the keyboard is shown.
            KeyboardManager.Instance.Visibility = (IsVisible) ? Visibility.Hidden : Visibility.Visible;
        }
        public void Hide()
        {
        }

        public ImageSource Image
        {
            get
            {
                // UriSource must be set between BeginInit and EndInit, and EndInit starts loading
                // the image. A new BitmapImage is built on every read.
                BitmapImage mSource = new BitmapImage();
                mSource.BeginInit();
                mSource.UriSource = ApplicationHelper.GetApplicationUri("Resources/Images/Icones/DarkGrayIcon/24_OptimgTool.png");
                mSource.EndInit();
                return mSource;
            }
        }
        public ImageSource ImageSelected
        {
            get
            {
                BitmapImage mSource = new BitmapImage();
                mSource.BeginInit();
                mSource.UriSource = ApplicationHelper.GetApplicationUri("Resources/Images/Icones/DarkGrayIcon/24_OptimgTool.png");
                mSource.EndInit();
                return mSource;
            }
        }

        public ImageSource LauncherImage
        {
            get
            {
                BitmapImage mSource = new BitmapImage();
                mSource.BeginInit();
                mSource.UriSource = ApplicationHelper.GetApplicationUri("Resources/Images/Handy_Menu_icons_chk_v2/Handy_Menu_icons_chk_v2_diag.png");
                mSource.EndInit();
                return mSource;
            }
        }

        public ImageSource LauncherImageSelected
        {
            get
            {
                BitmapImage mSource = new BitmapImage();
                mSource.BeginInit();
                mSource.UriSource = ApplicationHelper.GetApplicationUri("Resources/Images/Handy_Menu_icons_chk_v2/Handy_Menu_icons_chk_v2_diag_black.png");
                mSource.EndInit();
                return mSource;
            }
        }

        public EnumViewAlignment Alignment
        {
            get { return EnumViewAlignment.Last; }
        }
        public bool VisibleInMainMenu
        {
            get { return true; }
            set { }
        }
        #endregion //Public Properties

        #region IPilotView

        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
            // The first NCControllerService in the services list wins. If there is none,
            // NCController keeps its earlier value, which is null on a new view.
            NCControllerService _NCControllerService = MainViewModel.Services.OfType<NCControllerService>().FirstOrDefault();
            if (_NCControllerService != null)
            {
                NCController = _NCControllerService.NCController;
            }
        }
        public NCController NCController
        {
            get { return mNCController; }
            set
            {
                mNCController = value;
                OnPropertyChanged("NCController");
            }
        }
        public ObservableCollection<IView> SubViews
        {
            // An empty collection is built on every read, so items added to it are not kept.
            get
            {
                return new ObservableCollection<IView>();
            }
        }
        public bool IsChildExpanded
        {
            get { return false; }
        }
        public bool IsSelected
        {
            get { return mIsSelected; }
            set { mIsSelected = value;
            OnPropertyChanged("IsSelected");
            }
        }
        public bool IsClosable
        {
            get { return false; }
        }
        public bool IsLiteView
        {
            get { return false; }
        }

        public bool Close()
        {
            return false;
        }
        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands
        {
            get { return new MahApps.Metro.Controls.WindowCommands(); }
        }                                                                               
        public MahApps.Metro.Controls.WindowCommands RightWindowCommands
        {
            get { return new MahApps.Metro.Controls.WindowCommands(); }
        }
        public MahApps.Metro.Controls.FlyoutsControl Flyouts
        {
            get { return new MahApps.Metro.Controls.FlyoutsControl(); }
        }
        public UserControl ViewControlContext
        {
            get { return null; }
        }
        public EnumPilotViewActivity Activity
        {
            get { return EnumPilotViewActivity.Empty; }
        }
        public FrameworkElement KeyboardView
        {
            get { return null; }
        }
        /// <summary>
        /// mBadge is assigned nowhere in this class, so this reads its default of 0.
        /// </summary>
        public int Badge
        {
            get { return mBadge; }
        }

        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
        }
        public void Dispose()
        {
            LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;
        }
        #endregion //IPilotView

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // The handler is copied to a local so that a subscriber leaving between the null check
            // and the call cannot make the call run on null.
            PropertyChangedEventHandler Handler = PropertyChanged;

            if (Handler != null)
                Handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion //INotifyPropertyChanged Implementation
    }
}
