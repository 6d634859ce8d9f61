/*
 * A monitoring panel that plugs into the main window through IView, mostly by returning fixed
 * values. It supplies a label, a content alignment and icons, and it has no menu bar or context
 * control. Initialize stores the main view model, and MainView reads that stored value back. Show,
 * Hide, Dispose and keyboard handling do nothing. Selection and main-menu visibility are plain
 * flags that raise PropertyChanged so bindings update.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MahApps.Metro.Controls;

namespace Obnotec.TISIS.Views.MonitorView
{
    public partial class RestrictedAccesMonitoring : UserControl, INotifyPropertyChanged, IView, IDisposable
    {
        public RestrictedAccesMonitoring()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts the stored view model. This throws InvalidCastException if the view model is not a
        /// MonitorMainView, and it returns null before Initialize has run.
        /// </summary>
        public MonitorMainView MainView
        {
            get
            {
                return (MonitorMainView)this.MainViewModel;
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is checked for null because raising an event that has no subscribers would
        /// throw. When no name is passed, CallerMemberName fills in the calling member's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            if(this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        public void Dispose()
        {
        }

        public string Label
        {
            get
            {
                return "Restricted Access";
            }
        }

        public UserControl View
        {
            get { return this; }
        }



        /// <summary>
        /// TryFindResource returns null when the key is missing. The "as" cast also gives null if
        /// the resource is not a SolidColorBrush, so callers must allow for a null brush.
        /// </summary>
        public Brush MainMenuSelectedColor
        {
            get
            {
                return (Application.Current.TryFindResource("V2SelectedBackgroundBrush") as SolidColorBrush);
            }
        }

        public Brush MainMenuColor
        {
            get
            {
                return (Application.Current.TryFindResource("V2BackgroundBrush") as SolidColorBrush);
            }
        }

        /// <summary>
        /// A null value tells the host that this view supplies no menu bar of its own.
        /// </summary>
        public UserControl MenuBar
        {
            get
            {
                return null;
            }
        }

        #region Show
        ///////////////////////////////////////////////////////////////////////////////
        // Show ///////////////////////////////////////////////////////////////////////

        public void Show()
        {
        }
        #endregion

        public void Hide()
        {
        }

        /// <summary>
        /// Each read decodes a new frame from the application's embedded resources, so repeated
        /// reads do not share one image instance.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                return BitmapFrame.Create(new Uri("pack://application:,,,/Resources/Images/RestrictedAccesMonitoring.ico"));
            }
        }

        public ImageSource ImageSelected
        {
            get
            {
                return BitmapFrame.Create(new Uri("pack://application:,,,/Resources/Images/RestrictedAccesMonitoring-Selected.ico"));
            }
        }

        public EnumViewAlignment Alignment
        {
            get
            {
                return EnumViewAlignment.Content;
            }
        }

        private Boolean visibleInMainMenu = false;

        public Boolean VisibleInMainMenu
        {
            get
            {
                return this.visibleInMainMenu;
            }
            // Raises PropertyChanged on every assignment, even when the new value equals the old
            // one.
            set
            {
                this.visibleInMainMenu = value;
                this.OnPropertyChanged("VisibleInMainMenu");
            }
        }

        /// <param name="_MainViewModel"></param>
        public void Initialize(MainViewModel _MainViewModel)
        {
            // The value is set through the property rather than the field, so listeners still
            // receive the MainViewModel change notification.
            this.MainViewModel = _MainViewModel;
        }

        private MainViewModel parent;

        public MainViewModel MainViewModel
        {
            get
            {
                return parent;
            }
            set
            {
                this.parent = value;
                this.OnPropertyChanged("MainViewModel");
            }
        }

        /// <summary>
        /// A new empty collection is returned on each read, so anything a caller adds to it is
        /// lost.
        /// </summary>
        public ObservableCollection<IView> SubViews
        {
            get
            {
                return new ObservableCollection<IView>();
            }
        }

        private bool isChildExpanded = false;

        public bool IsChildExpanded
        {
            get
            {
                return this.isChildExpanded;
            }
            // The setter is private, so only code inside this class can change the expanded state.
            private set
            {
                this.isChildExpanded = value;
                this.OnPropertyChanged("IsChildExpanded");
            }
        }

        private bool isSelected = false;

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        public bool IsClosable
        {
            get
            {
                return true;
            }
        }



        /// <summary>
        /// Returning true lets the host close the view without asking the user to confirm.
        /// </summary>
        public bool Close()
        {
            return true;
        }

        /// <param name="_EventArgs"></param>
        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
        }

        public Boolean IsLiteView
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each read builds a new empty command set, so the title bar gets no extra buttons from
        /// this view.
        /// </summary>
        public WindowCommands LeftWindowCommands
        {
            get
            {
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
        /// Null means this view passes no extra control to the host for context.
        /// </summary>
        public UserControl ViewControlContext
        {
            get
            {
                return null;
            }
        }
    } // class RestrictedAccesMonitoring
} // namespace Obnotec.TISIS.Views.MonitorView
