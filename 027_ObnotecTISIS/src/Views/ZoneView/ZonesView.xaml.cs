/*
 * Presents zones as a right-aligned, non-closable view in the main window through IView. It holds
 * a main view model and a zone catalog document, and raises PropertyChanged whenever either of
 * these, the main-menu visibility or the selection flag changes. Initialize supplies only the view
 * model; Document is assigned through its own setter. Each read of MenuBar builds a fresh
 * ZoneMenuBar from the values held at that moment. The remaining IView members return fixed values
 * or new empty objects, or do nothing.
 */
namespace Obnotec.TISIS.Views.ZoneView
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using MahApps.Metro.Controls;

    using Obnotec.TISIS.Document;

    /// <summary>
    /// Description for ZonesView.
    /// </summary>
    public partial class ZonesView : IView, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the bindable properties. Each matching setter stores the value and
        /// then raises PropertyChanged under the property's own name.
        /// </summary>
        private MainViewModel mMainViewModel;
        private ZoneCatalogDocument mDocument;

        private bool mVisibleInMainMenu;
        private bool mIsSelected;

        private WindowCommands mLeftWindowCommands;
        private WindowCommands mRightWindowCommands;

        #region Public Constructors

        public ZonesView()
        {
            this.InitializeComponent();

            // Using the view itself as DataContext lets the XAML bind to its properties without a
            // separate view model.
            this.DataContext = this;
        }

        #endregion Public Constructors

        #region Public Properties

        public MainViewModel MainViewModel
        {
            get { return this.mMainViewModel; }
            set
            {
                this.mMainViewModel = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read creates a new SolidColorBrush from the color of the TEXT_COLOR resource. If
        /// that resource is not a SolidColorBrush, the as-cast yields null and reading Color
        /// throws.
        /// </summary>
        public Brush MainMenuSelectedColor => new SolidColorBrush((Application.Current.Resources[ResourceConstants.TEXT_COLOR] as SolidColorBrush).Color);

        /// <summary>
        /// Built from the same TEXT_COLOR resource as MainMenuSelectedColor, so both brushes carry
        /// the same color.
        /// </summary>
        public Brush MainMenuColor => new SolidColorBrush((Application.Current.Resources[ResourceConstants.TEXT_COLOR] as SolidColorBrush).Color);

        public ZoneCatalogDocument Document
        {
            get { return this.mDocument; }
            set
            {
                this.mDocument = value;
                this.OnPropertyChanged();
            }
        }

        #endregion Public Properties

        #region Public Methods

        public void Dispose()
        {
        }

        #endregion Public Methods

        #region IView

        /// <summary>
        /// Label of the view.
        /// </summary>
        public string Label => "Zones";

        /// <summary>
        /// The user control that is this view.
        /// </summary>
        public UserControl View => this;

        public UserControl MenuBar
        {
            get
            {
                // A new bar is created on every read, so two reads give two separate controls. The
                // assignments below are plain copies, not bindings, so later changes to this
                // view's MainViewModel or Document do not reach a bar that was already handed out.
                var menuBar = new ZoneMenuBar();

                menuBar.MainViewModel = this.MainViewModel;
                menuBar.Document = this.Document;

                return menuBar;
            }
        }

        /// <summary>
        /// Called when the view is set as active.
        /// </summary>
        public void Show()
        {
        }

        /// <summary>
        /// Called when the view is not the active one anymore.
        /// </summary>
        public void Hide()
        {
        }

        public ImageSource Image
        {
            get
            {
                var result = new BitmapImage();

                // UriSource is set between BeginInit and EndInit so the bitmap picks up its source
                // when initialization ends. Every read returns a new image instance.
                result.BeginInit();
                result.UriSource = new Uri(ResourceConstants.GRAPH_ICONIC_IMAGE);
                result.EndInit();

                return result;
            }
        }

        public ImageSource ImageSelected
        {
            get
            {
                var result = new BitmapImage();

                result.BeginInit();
                // Built the same way as Image, but from the active-state icon.
                result.UriSource = new Uri(ResourceConstants.GRAPH_ACTIVE_IMAGE);
                result.EndInit();

                return result;
            }
        }

        /// <summary>
        /// Determins whether the view is in the left or right part of the working space.
        /// </summary>
        public EnumViewAlignment Alignment => EnumViewAlignment.RIGHT;

        /// <summary>
        /// If true the view is presented into the main menu
        /// </summary>
        public bool VisibleInMainMenu
        {
            get
            {
                return this.mVisibleInMainMenu;
            }

            set
            {
                this.mVisibleInMainMenu = value;
                this.OnPropertyChanged();
            }
        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            // Only the view model is stored here; Document stays as it was until its own setter
            // runs.
            this.MainViewModel = _MainViewModel;
        }

        /// <summary>
        /// Every read returns a new empty collection, so this view never reports any sub-views.
        /// </summary>
        public ObservableCollection<IView> SubViews => new ObservableCollection<IView>();

        public bool IsChildExpanded => false;

        public bool IsSelected
        {
            get
            {
                return this.mIsSelected;
            }
            set
            {
                this.mIsSelected = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// If true the view can be closed by the user.
        /// </summary>
        public bool IsClosable => false;

        /// <summary>
        /// Close the view.
        /// </summary>
        public bool Close()
        {
            return true;
        }

        public WindowCommands LeftWindowCommands
        {
            get { return this.mLeftWindowCommands; }
            private set { this.mLeftWindowCommands = value; }
        }

        public WindowCommands RightWindowCommands
        {
            get { return this.mRightWindowCommands; }
            private set { this.mRightWindowCommands = value; }
        }

        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
        }

        public bool IsLiteView => false;

        /// <summary>
        /// A new, empty FlyoutsControl is created on each read.
        /// </summary>
        public FlyoutsControl Flyouts => new FlyoutsControl();
        public UserControl ViewControlContext => null;

        #endregion IView

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged

        #region INotifyPropertyChanged Overrides

        /// <summary>
        /// CallerMemberName fills in the calling member's name, so calling this from the IsSelected
        /// setter raises PropertyChanged for "IsSelected".
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // The null-conditional call makes raising the event with no subscribers do nothing
            // instead of throwing.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion INotifyPropertyChanged Overrides
    }
}
