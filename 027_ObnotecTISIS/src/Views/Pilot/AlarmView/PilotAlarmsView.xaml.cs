/*
 * A WPF user control that serves as the alarms page of the pilot interface and supplies its menu
 * label, menu colours, icons and fixed capability flags through IPilotView. Initialize binds it to
 * a MainViewModel, takes an NCController from that model's services and follows the model's
 * machine monitor. The label and both menu colours are computed on every read from the main view
 * model's alarm list. Change notifications for them are raised when the language changes or the
 * monitor reports SchedulerColorCode, so bindings read them again. Dispose detaches the static
 * language-change handler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.Pilot;
using SolroTro.ServiceInterface.DataModel;


namespace Obnotec.TISIS.Views.Pilot.AlarmView
{
	/// <summary>
	/// Сообщения об ошибках
	/// </summary>
	public partial class PilotAlarmsView : System.Windows.Controls.UserControl, IPilotView, IDisposable
	{
        public PilotAlarmsView()
		{
			InitializeComponent();
			// The static event holds a reference to this control until Dispose removes the
			// handler.
			LocalizationManager.LanguageChanged += new EventHandler<EventArgs>(LocalizationManager_LanguageChanged);
		}


        void LocalizationManager_LanguageChanged(object sender, EventArgs e)
        {
            // Label contains translated text, so raising its change makes bindings fetch it again
            // in the new language.
            OnPropertyChanged("Label");
        }


        /// <summary>
        /// MDI is the only allowed mode, and a new array is returned on each read.
        /// </summary>
        public global::TISIS.MachineBackend.Access.Data.Enum.EnumCncModeRead[] AllowModes { get { return new [] { global::TISIS.MachineBackend.Access.Data.Enum.EnumCncModeRead.Mdi }; } }
        public bool MustShowKeyboard { get { return false; } }
        MainViewModel mMainViewModel = null;
        public MainViewModel MainViewModel { get { return mMainViewModel; } set { mMainViewModel = value; OnPropertyChanged("MainViewModel"); } }
        /// <summary>
        /// The brush starts from the colour of the AlarmsMenuSelectedBrush resource. If the alarm
        /// list has entries and every entry has ErrorType 7, it becomes a faint yellow with alpha
        /// 16; otherwise it becomes red. A null MainViewModel, AlarmsList or AlarmViewModel makes
        /// the comparison false, so the resource colour is kept.
        /// </summary>
        public Brush MainMenuSelectedColor { get { var brush = new SolidColorBrush((Application.Current.Resources["AlarmsMenuSelectedBrush"] as SolidColorBrush).Color); if (this.MainViewModel?.AlarmsList?.AlarmViewModel?.AlarmsList.Count > 0) { brush = this.MainViewModel.AlarmsList.AlarmViewModel.AlarmsList.All(x => x.ErrorType == 7) ? new SolidColorBrush(Color.FromArgb(16, 255, 255, 16)) : new SolidColorBrush(Colors.Red); } return brush; } }
        public Brush MainMenuColor
        {
            get
            {
                // Copying only the Color gives a new brush that is separate from the shared
                // resource instance.
                var brush = new SolidColorBrush((Application.Current.Resources["AlarmsMenuBrush"] as SolidColorBrush).Color);
                if (this.MainViewModel?.AlarmsList?.AlarmViewModel != null)
                {
                    if (this.MainViewModel.AlarmsList.AlarmViewModel.AlarmsList != null)
                    {
                        if (this.MainViewModel.AlarmsList.AlarmViewModel.AlarmsList.Count > 0)
                        {
                            // Two alarms that both have ErrorType 7 give the faint yellow. One
                            // ErrorType 7 alarm plus any other type gives red.
                            if (this.MainViewModel.AlarmsList.AlarmViewModel.AlarmsList.All(x => x.ErrorType == 7))
                            {
                                brush = new SolidColorBrush(Color.FromArgb(16, 255, 255, 16));
                            }
                            else
                            {
                                brush = new SolidColorBrush(Colors.Red);
                            }
                        }
                    }
                }
                return brush;
            }
        }
        /// <summary>
        /// The label is translation 11301 with the alarm count in parentheses, such as "text (3)"
        /// for three alarms. An empty or unavailable list leaves just the translated text.
        /// </summary>
        public string Label { get { var ss = Localization.Translate(11301, IsLiteView); if (this.MainViewModel?.AlarmsList?.AlarmViewModel != null) { if (this.MainViewModel.AlarmsList.AlarmViewModel.AlarmsList != null) { if (this.MainViewModel.AlarmsList.AlarmViewModel.AlarmsList.Count > 0) { ss += " (" + this.MainViewModel.AlarmsList.AlarmViewModel.AlarmsList.Count + ")"; } } } return ss; } }
        public System.Windows.Controls.UserControl View { get { return this; } }
        /// <summary>
        /// A new menu bar is built on each read, bound to whatever MainViewModel is current at that
        /// moment.
        /// </summary>
        public System.Windows.Controls.UserControl MenuBar { get { var mb = new PilotAlarmsMenuBar(); mb.DataContext = MainViewModel; return mb; } }
        /// <summary>
        /// The shared tree view container is visible only in lite view. isLiteView stays false in
        /// this class, so Show collapses it.
        /// </summary>
        public void Show() { MainWindow.TreeViewContainer.Visibility = (IsLiteView ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed); }
        public void Hide() { }
        /// <summary>
        /// Each read builds a new bitmap; UriSource must be set between BeginInit and EndInit.
        /// </summary>
        public ImageSource LauncherImage { get { var image = new System.Windows.Media.Imaging.BitmapImage(); image.BeginInit(); image.UriSource = new Uri("/TISIS.Base;component/Assets/Obnotec.TISIS.Base.Icons/alarm.black.png", UriKind.Relative); image.EndInit(); return image; } }
        public ImageSource LauncherImageSelected { get { var image = new System.Windows.Media.Imaging.BitmapImage(); image.BeginInit(); image.UriSource = new Uri("/TISIS.Base;component/Assets/Obnotec.TISIS.Base.Icons/alarm.gray.png", UriKind.Relative); image.EndInit(); return image; } }
        public System.Windows.FrameworkElement KeyboardView { get { return null; } }
        public int Badge { get { return 0; } }
        public ImageSource Image { get { var image = new System.Windows.Media.Imaging.BitmapImage(); image.BeginInit(); image.UriSource = new Uri("/TISIS.Base;component/Assets/Obnotec.TISIS.Base.Icons/alarm.gray.png", UriKind.Relative); image.EndInit(); return image; } }
        public ImageSource ImageSelected { get { var image = new System.Windows.Media.Imaging.BitmapImage(); image.BeginInit(); image.UriSource = new Uri("/TISIS.Base;component/Assets/Obnotec.TISIS.Base.Icons/alarm.gray.png", UriKind.Relative); image.EndInit(); return image; } }
        public EnumViewAlignment Alignment { get { return EnumViewAlignment.Left; } }
        public bool VisibleInMainMenu { get { return true; } set { } }
        public void Initialize(MainViewModel _MainViewModel)
        {
            this.MainViewModel = _MainViewModel;
            // The first NCControllerService found is used; if there is none, NCController keeps
            // its previous value.
            var NCControllerService = this.MainViewModel.Services.OfType<NCControllerService>().FirstOrDefault();
            if (NCControllerService != null) { this.NCController = NCControllerService.NCController; }
            // Assigning through the property attaches the SchedulerColorCode listener to the
            // monitor.
            if (this.MainViewModel.LocalMachineMonitor != null) { this.LocalMachineMonitor = this.MainViewModel.LocalMachineMonitor; }
            // This handler catches later replacements of the monitor on the main view model.
            this.MainViewModel.PropertyChanged += new PropertyChangedEventHandler(MainViewModel_PropertyChanged);
        }
        public NCController NCController { get { return nCcontroller; } set { nCcontroller = value; OnPropertyChanged("NCController"); } } NCController nCcontroller = null;
        /// <summary>
        /// The setter detaches from the old monitor before attaching to the new one, so at most one
        /// subscription exists; null is accepted and clears it.
        /// </summary>
        public TRIMachine LocalMachineMonitor { get { return mLocalMachineMonitor; } set { if (mLocalMachineMonitor != null) { mLocalMachineMonitor.PropertyChanged -= new PropertyChangedEventHandler(LocalMachineMonitor_PropertyChanged); }; mLocalMachineMonitor = value; if (mLocalMachineMonitor != null) { mLocalMachineMonitor.PropertyChanged += new PropertyChangedEventHandler(LocalMachineMonitor_PropertyChanged); }; OnPropertyChanged("LocalMachineMonitor"); } } TRIMachine mLocalMachineMonitor = null;
        void MainViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) { if (e.PropertyName == "LocalMachineMonitor") { this.LocalMachineMonitor = this.MainViewModel.LocalMachineMonitor; } }
        /// <summary>
        /// A SchedulerColorCode change is used as the cue to refresh the label and colours that
        /// depend on alarms.
        /// </summary>
        void LocalMachineMonitor_PropertyChanged(object sender, PropertyChangedEventArgs e) { if (e.PropertyName == "SchedulerColorCode") { OnPropertyChanged("Label"); OnPropertyChanged("MainMenuSelectedColor"); OnPropertyChanged("MainMenuColor"); } }
        /// <summary>
        /// Each read returns a new empty collection, so items added to it are not kept.
        /// </summary>
        public ObservableCollection<IView> SubViews { get { return new ObservableCollection<IView>(); } }
        public bool IsChildExpanded { get { return false; } }
        bool mIsSelected = false;
        public bool IsSelected { get { return mIsSelected; } set { mIsSelected = value; OnPropertyChanged("IsSelected"); } }
        public bool IsClosable { get { return false; } }
        public bool Close() { return false; }
        /// <summary>
        /// Each read also creates new, empty window-command and flyout containers.
        /// </summary>
        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands { get { return new MahApps.Metro.Controls.WindowCommands(); } }
        public MahApps.Metro.Controls.WindowCommands RightWindowCommands { get { return new MahApps.Metro.Controls.WindowCommands(); } }
        public MahApps.Metro.Controls.FlyoutsControl Flyouts { get { return new MahApps.Metro.Controls.FlyoutsControl(); } }
        public void ProcessKeyboardShortcut(System.Windows.Input.KeyEventArgs _EventArgs) { }
        public bool IsLiteView { get { return isLiteView; } } bool isLiteView = false;
        public System.Windows.Controls.UserControl ViewControlContext { get { return null; } }
        public EnumPilotViewActivity Activity { get { return EnumPilotViewActivity.Default; } }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when at least one handler is subscribed, which avoids a null
        /// invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName) { { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName)); } } }
        /// <summary>
        /// The handler is removed by delegate equality, which matches the instance method
        /// registered in the constructor.
        /// </summary>
        public void Dispose() { LocalizationManager.LanguageChanged -= new EventHandler<EventArgs>(LocalizationManager_LanguageChanged); }
    }
}
