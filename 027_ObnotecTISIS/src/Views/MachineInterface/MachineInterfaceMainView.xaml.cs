/*
 * Machine tab view that plugs into the main window through IView, mostly by returning fixed
 * values. It is never closable, always visible in the main menu and has no sub views, and it hands
 * out fresh empty window commands and flyouts. Its only real state is the MainViewModel set by
 * Initialize and the IsSelected flag, and both raise PropertyChanged. Each read of MenuBar builds
 * a new MachineInterfaceMenuBar that receives the current MainViewModel. The constructor
 * subscribes to the static LocalizationManager.LanguageChanged event and Dispose removes that
 * subscription, so the view must be disposed or the static event keeps it reachable.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MahApps.Metro.Controls;
using Obnotec.TISIS.Controls.MachineInterface;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Views;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.MachineBackend;

namespace Obnotec.TISIS.Views.MachineInterface
{
    /// <summary>
    /// Interaktionslogik für MachineInterfaceMainView.xaml
    /// </summary>
    //============================================================
    // <T>Ansicht für den Maschinenebenerechner.</T>
    //============================================================
    public partial class MachineInterfaceMainView : UserControl, INotifyPropertyChanged, IView, IDisposable
    {
        //============================================================
        // <T>Referenz auf das Hauptmenu.</T>
        //============================================================		
        private MainViewModel mMainViewModel;

        //============================================================
        // <T>Aktiviert?</T>
        //============================================================
        private bool mSelected;

        //============================================================
        // <T>Referenz auf die verwendete Maschine.</T>
        //============================================================
        private TRIMachine mMachine;
        //============================================================
        // <T>Konstruktor.</T>
        //============================================================
        public MachineInterfaceMainView()
        {
            InitializeComponent();
            // Subscribing to a static event ties this instance's lifetime to LocalizationManager
            // until Dispose unsubscribes. Each constructed view adds one more handler.
            LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;
        }
        //============================================================
        // <T>Sprache aktualisieren.</T>
        //============================================================
        private void LocalizationManager_LanguageChanged(
            object sender,
            EventArgs e)
        {
            // Raises a notification under the name LocalizedLabel. Label itself keeps no cached
            // text and is recomputed from the current localization whenever it is read.
            OnPropertyChanged("LocalizedLabel");
        }
        //============================================================
        // <T>Hauptansichtsmodell</T>
        //============================================================		
        public MainViewModel MainViewModel
        {
            get
            {
                return mMainViewModel;
            }
            set
            {
                // Set through Initialize. MenuBar reads this value when it builds each menu bar,
                // so a bar built before Initialize gets null.
                mMainViewModel = value;
                OnPropertyChanged("MainViewModel");
            }
        }
        //============================================================
        // <T>Menufarben.</T>
        //============================================================
        public Brush MainMenuSelectedColor
        {
            get
            {
                // Each read builds a new SolidColorBrush from the colour of the shared
                // ObnotecLightBrushSelected resource, so callers can change the returned brush
                // without touching the resource. If the resource is missing or is not a
                // SolidColorBrush, the as-cast yields null and reading Color throws a
                // NullReferenceException.
                return new SolidColorBrush((Application.Current.Resources["ObnotecLightBrushSelected"] as SolidColorBrush).Color);
            }
        }
        //============================================================
        // <T>Menufarben.</T>
        //============================================================
        public Brush MainMenuColor
        {
            get
            {
                // Same rule as MainMenuSelectedColor: a fresh brush copied from the
                // "ObnotecLightBrush" resource on each read.
                return new SolidColorBrush((Application.Current.Resources["ObnotecLightBrush"] as SolidColorBrush).Color);
            }
        }
        //============================================================
        // <T>Bezeichnung der Ansicht.</T>
        //============================================================   
        public string Label
        {
            get
            {
                // The text is looked up anew on every read with the current localization, so the
                // returned label follows the active language without any stored state.
                return Localizer.GetString("TAB_MACHINE", LocalizationManager.GetCurrentLocalization(), false);
            }
        }
        //============================================================
        // <T>Referenz auf die Ansicht.</T>
        //============================================================
        public UserControl View
        {
            get
            {
                // The view is its own content, so the host shows this control directly.
                return this;
            }
        }
        //============================================================
        // <T>Ansicht für die MenuBar.</T>
        //============================================================   
        public UserControl MenuBar
        {
            get
            {
                // A new menu bar is created on every read, so two reads return two distinct
                // controls. The bar gets the MainViewModel as it is at that moment and does not
                // follow later changes to this view's property.
                MachineInterfaceMenuBar _MachineInterfaceMenuBar = new MachineInterfaceMenuBar();
                _MachineInterfaceMenuBar.MainViewModel = MainViewModel;
                return _MachineInterfaceMenuBar;
            }
        }
        //============================================================
        // <T>Ansicht anzeigen.</T>
        //============================================================
        public void Show()
        {
        }
        //============================================================
        // <T>Ansicht verbergen.</T>
        //============================================================
        public void Hide()
        {
        }
        //============================================================
        // <T>Bild für als Tabkopf / MenuItem.</T>
        //============================================================
        public ImageSource Image
        {
            get
            {
                // BitmapImage needs UriSource to be set between BeginInit and EndInit, and EndInit
                // starts loading from that URI.
                BitmapImage _Image = new BitmapImage();
                _Image.BeginInit();
                // The string is a relative URI, so it is created as relative and resolved
                // against the application base when the image loads.
                _Image.UriSource = new Uri("TabMachine", UriKind.Relative);
                _Image.EndInit();
                return _Image;
            }
        }
        //============================================================
        // <T>Bild für als Tabkopf / MenuItem.</T>
        //============================================================
        public ImageSource ImageSelected
        {
            get
            {
                // Uses the same URI as Image, so the selected and unselected states show the same
                // picture. Like Image, each read returns a new BitmapImage.
                BitmapImage _Image = new BitmapImage();
                _Image.BeginInit();
                _Image.UriSource = new Uri("TabMachine", UriKind.Relative);
                _Image.EndInit();
                return _Image;
            }
        }
        //============================================================
        // <T>Ausrichtung der Ansicht.</T>
        //============================================================      
        public EnumViewAlignment Alignment
        {
            get
            {
                // Fixed alignment: this view always reports Machine.
                return EnumViewAlignment.Machine;
            }
        }
        //============================================================
        // <T>Zeigt die Ansicht im Hauptmenu (Tab) an?</T>
        //============================================================   
        public bool VisibleInMainMenu
        {
            get
            {
                return true;
            }
            // The setter discards the assigned value, so VisibleInMainMenu stays true no matter
            // what a caller writes.
            set
            {
            }
        }
        //============================================================
        // <T>Initialisiert die Ansicht.</T>
        //============================================================   
        public void Initialize(MainViewModel _MainViewModel)
        {
            // Going through the property rather than the field raises the MainViewModel change
            // notification.
            this.MainViewModel = _MainViewModel;
        }
        //============================================================
        // <T>Kindansichten.</T>
        //============================================================   
        public ObservableCollection<IView> SubViews
        {
            get
            {
                // Returns a new empty collection on every read. Items added to it are lost, so
                // this view never has sub views.
                return new ObservableCollection<IView>();
            }
        }
        //============================================================
        // <T>Ist die Ansicht als erkhweiterung angezeigt? Wird benötigt um weitere Informationen (Steuerelemente) ein und auszublenden, aber die Ansicht gleich zu lassen.</T>
        //============================================================   
        public bool IsChildExpanded
        {
            get
            {
                // Always false, because this view has no expanded state.
                return false;
            }
        }
        //============================================================
        // <T>Ist die Ansicht aktiviert?</T>
        //============================================================   
        public bool IsSelected
        {
            get
            {
                return mSelected;
            }
            set
            {
                // The notification is raised on every assignment, even when the value does not
                // change.
                mSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        //============================================================
        // <T>Ist die Ansicht schliessbar im TabControl?</T>
        //============================================================   
        public bool IsClosable
        {
            get
            {
                // Always false, so this view reports itself as not closable in the TabControl.
                return false;
            }
        }
        //============================================================
        // <T>Ist die Ansicht eine Lite-Ansicht?</T>
        //============================================================  
        public bool IsLiteView
        {
            get
            {
                return false;
            }
        }
        //============================================================
        // <T>Ansicht schliessen.</T>
        //============================================================
        public bool Close()
        {
            // Refuses to close: nothing is released and false is returned, which matches
            // IsClosable.
            return false;
        }

        public WindowCommands LeftWindowCommands
        {
            get
            {
                // Each of these three getters returns a new, empty control on every read. This
                // view therefore adds no window commands or flyouts, and nothing added to a
                // returned instance is kept.
                return new WindowCommands();
            }
        }

        public WindowCommands RightWindowCommands
        {
            get
            {
                return new WindowCommands();
            }
        }

        public FlyoutsControl Flyouts
        {
            get
            {
                return new FlyoutsControl();
            }
        }

        /// <summary>
        /// Ignores every key event, because this view handles no keyboard shortcuts.
        /// </summary>
        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
        }
        //============================================================
        // <T>Ausserkraft setzen.</T>
        //============================================================               
        public void Dispose()
        {
            // Removes the handler added in the constructor. Without this, the static
            // LanguageChanged event would keep the view alive and keep calling
            // LocalizationManager_LanguageChanged.
            LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;
        }
        //============================================================
        // <T>Event.</T>
        //============================================================
        public event PropertyChangedEventHandler PropertyChanged;
        //============================================================
        // <T>Event.</T>
        //============================================================        
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local before the null check, so a handler removed in
            // between cannot cause a null invocation.
            PropertyChangedEventHandler _PropertyChangedEventHandler = PropertyChanged;
            if (_PropertyChangedEventHandler != null)
            {
                _PropertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }				
        //============================================================
        // <T>Zeigt Kontextansicht in der KopfBox an.</T>
        //============================================================      
        public UserControl ViewControlContext
        {
            // There is no context control for the header box, so callers get null.
            get { return null; }
        }
    }
}
