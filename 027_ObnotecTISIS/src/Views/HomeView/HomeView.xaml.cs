using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Obnotec.TISIS.Controls.Tiles;
using Obnotec.TISIS.Help;

namespace Obnotec.TISIS.Views.HomeView
{
    /// <summary>
    /// Implementation view.
    /// </summary>
    public partial class HomeView : UserControl, IView, System.IDisposable, INotifyPropertyChanged
    {
        #region Private properties

        /// <summary>
        /// Main view model.
        /// </summary>
        private MainViewModel m_MainViewModel;

        /// <summary>
        /// Last 5 files height.
        /// </summary>
        private double m_MRUFilHeight;

        /// <summary>
        /// RSS height.
        /// </summary>
        private double m_RSSHeight;

        /// <summary>
        /// RSS width.
        /// </summary>
        private double m_RSSWidth;

        /// <summary>
        /// Monitoring width.
        /// </summary>
        private double m_MonitoringWidth;

        /// <summary>
        /// Last Template height.
        /// </summary>
        private double m_MRUTemplateHeight;

        /// <summary>
        /// Links height.
        /// </summary>
        private double m_LinksHeight;

        /// <summary>
        /// Monitoring height.
        /// </summary>
        private double m_MonitoringHeight;

        /// <summary>
        /// Monitoring column span.
        /// </summary>
        private int m_MonitoringColumnSpan;

        /// <summary>
        /// Determines whether the view is selected or not.
        /// </summary>
        private bool m_IsSelected;

        /// <summary>
        /// Determines whether the view is visible or not.
        /// </summary>
        private bool m_VisibleInMainMenu;

        #endregion // Private properties

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HomeView()
        {
            InitializeComponent();
        }

        //------------------------------------------------
        //
        // IDispoable
        //
        //------------------------------------------------

        /// <summary>
        /// Disposes items.
        /// </summary>
        public void Dispose()
        {
            // The null checks let Dispose run even when Initialize never ran, in which case there
            // is nothing to unsubscribe.
            if (MainViewModel?.Settings?.GeneralSettings != null)
            {
                MainViewModel.Settings.GeneralSettings.PropertyChanged -= GeneralOnPropertyChanged;
            }
        }

        //------------------------------------------------
        //
        // Public Properties
        //
        //------------------------------------------------

        #region IView Interface

        /// <summary>
        /// View label.
        /// </summary>
        public string Label
        {
            get
            {
                return TISIS.Localization.Messages.Get.L12742Messages.TISIS;
            }
        }

        /// <summary>
        /// Control.
        /// </summary>
        public UserControl View
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Main menu selected color.
        /// </summary>
        public Brush MainMenuSelectedColor
        {
            get
            {
                // A new brush is built from the resource's color on each get, so callers never
                // share or modify the application resource. This throws if the resource is missing
                // or is not a SolidColorBrush.
                return new SolidColorBrush((Application.Current.Resources["IdeaBlueBrush"] as SolidColorBrush).Color);
            }
        }

        /// <summary>
        /// Main menu color.
        /// </summary>
        public Brush MainMenuColor
        {
            get
            {
                return new SolidColorBrush((Application.Current.Resources["IdeaBlueBrush"] as SolidColorBrush).Color);
            }
        }        

        /// <summary>
        /// Image (used in case of horizontal tabs).
        /// </summary>
        public ImageSource Image
        {
            get
            {
                // A new bitmap is created and loaded from the localized image path on each get, so
                // repeated reads return separate instances.
                var iOImage = new System.Windows.Media.Imaging.BitmapImage();
                iOImage.BeginInit();
                iOImage.UriSource = new System.Uri(Localization.Messages.Get.L12769Messages.Images + "Area32x32.png");
                iOImage.EndInit();
                return iOImage;
            }
        }

        /// <summary>
        /// Image selected (used in case of horizontal tabs).
        /// </summary>
        public ImageSource ImageSelected
        {
            get
            {
                var iOImage = new System.Windows.Media.Imaging.BitmapImage();
                iOImage.BeginInit();
                iOImage.UriSource = new System.Uri(Localization.Messages.Get.L12769Messages.Images + "Area32x32.png");
                iOImage.EndInit();
                return iOImage;
            }
        }

        /// <summary>
        /// Last 5 files height.
        /// </summary>
        public double MRUFileHeight
        {
            get
            {
                return m_MRUFilHeight;
            }

            set
            {
                m_MRUFilHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// RSS height.
        /// </summary>
        public double RSSHeight
        {
            get
            {
                return m_RSSHeight;
            }

            set
            {
                m_RSSHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// RSS width.
        /// </summary>
        public double RSSWidth
        {
            get
            {
                return m_RSSWidth;
            }

            set
            {
                m_RSSWidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Monitoring width.
        /// </summary>
        public double MonitoringWidth
        {
            get
            {
                return m_MonitoringWidth;
            }

            set
            {
                m_MonitoringWidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Last Template height.
        /// </summary>
        public double MRUTemplateHeight
        {
            get
            {
                return m_MRUTemplateHeight;
            }

            set
            {
                m_MRUTemplateHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Links height.
        /// </summary>
        public double LinksHeight
        {
            get
            {
                return m_LinksHeight;
            }

            set
            {
                m_LinksHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Monitoring height.
        /// </summary>
        public double MonitoringHeight
        {
            get
            {
                return m_MonitoringHeight;
            }

            set
            {
                m_MonitoringHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Monitoring column span.
        /// </summary>
        public int MonitoringColumnSpan
        {
            get
            {
                return m_MonitoringColumnSpan;
            }

            set
            {
                m_MonitoringColumnSpan = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// View alignment.
        /// </summary>
        public EnumViewAlignment Alignment
        {
            get
            {
                return EnumViewAlignment.Horizontal;
            }
        }

        /// <summary>
        /// SubViews.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IView> SubViews
        {
            get
            {
                // A new empty collection is returned on each get, so anything added to it is lost.
                return new System.Collections.ObjectModel.ObservableCollection<IView>();
            }
        }

        /// <summary>
        /// Determines whether a child is expanded or not.
        /// </summary>
        public bool IsChildExpanded
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the view is selected or not.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }

            set
            {
                m_IsSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Determines whether the view is visible or not.
        /// </summary>
        public bool VisibleInMainMenu
        {
            get
            {
                return m_VisibleInMainMenu;
            }

            set
            {
                m_VisibleInMainMenu = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Determines whether the user can close this view or not.
        /// </summary>
        public bool IsClosable
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Keyboard shortcut.
        /// </summary>
        /// <param name="_EventArgs">Event arguements.</param>
        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
            // Only F1 is handled here; it opens the general screen description in the browser, and
            // all other keys are ignored.
            if (_EventArgs.Key == Key.F1)
            {
                Help.HelpManager.OpenHelp(MainViewModel, EnumHelpType.Browser, HelpTopic.General.ScreenDescription);
            }
        }

        /// <summary>
        /// Determines whether the view is closable by clicking on X or not.
        /// </summary>
        /// <returns>True if closable.</returns>
        public bool Close()
        {
            // Returning false keeps the view from being closed with the X button, which matches
            // IsClosable.
            return false;
        }
        
        /// <summary>
        /// Returns menu bar.
        /// </summary>
        public UserControl MenuBar
        {
            get
            {
                // Each read creates a new menu bar bound to the current MainViewModel.
                var oHomeMenuBar = new HomeMenuBar();
                oHomeMenuBar.MainViewModel = MainViewModel;
                return oHomeMenuBar;
            }
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="_MainViewModel">Main view model.</param>
        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
            // This subscription keeps the view reachable from the settings object until Dispose
            // removes it. Calling Initialize twice adds the handler twice.
            MainViewModel.Settings.GeneralSettings.PropertyChanged += GeneralOnPropertyChanged;
            rssTile.Feed = MainViewModel.NewsFeed;
        }

        /// <summary>
        /// Shows the view.
        /// </summary>
        public void Show()
        {
            // Sizes are recomputed when the view is shown, because the grid may have changed while
            // the view was hidden.
            UpdateTileHeights();
        }

        /// <summary>
        /// Hides the view.
        /// </summary>
        public void Hide()
        {
        }

        #endregion // IView Interface

        /// <summary>
        /// MainViewModel.
        /// </summary>
        public MainViewModel MainViewModel
        {
            get
            {
                return m_MainViewModel;
            }

            set
            {
                m_MainViewModel = value;
                // The change notification uses a localized message value as the property name
                // instead of CallerMemberName, so bindings only update if that value equals
                // "MainViewModel".
                OnPropertyChanged(Localization.Messages.Get.L7851Messages.MainViewModel);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first so that an unsubscribe on another thread
            // between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        //------------------------------------------------
        //
        // Events
        //
        //------------------------------------------------

        /// <summary>
        /// Machine plant tile minimilized or maximized.
        /// </summary>
        /// <param name="_Sender">Sender.</param>
        /// <param name="_E">Arguements.</param>
        private void PlantTile_OnMinimizedStateChange(object _Sender, RoutedEventArgs _E)
        {
            // Storing the tile's expansion state in general settings keeps it across sessions.
            // MainViewModel must be set before the tile raises this event.
            MainViewModel.Settings.GeneralSettings.FollowMachinePlantStateInHome = machinePlantTile.Expanded;
        }

        /// <summary>
        /// News tile minimilized or maximized.
        /// </summary>
        /// <param name="_Sender">Sender.</param>
        /// <param name="_E">Arguements.</param>
        private void NewsTile_OnMinimizedStateChange(object _Sender, RoutedEventArgs _E)
        {
            // The news tile's expansion state is saved the same way as the machine plant tile's.
            MainViewModel.Settings.GeneralSettings.FollowRSSStateInHome = rssTile.Expanded;
        }

        /// <summary>
        /// On loaded.
        /// </summary>
        /// <param name="_Sender">Sender.</param>
        /// <param name="_E">Arguments.</param>
        private void HomeView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // This handler is wired to SizeChanged, not Loaded, so tile sizes are recomputed on
            // every resize of the view, including the first layout pass.
            UpdateTileHeights();
        }

        /// <summary>
        /// On property changed.
        /// </summary>
        /// <param name="_Sender">Sender.</param>
        /// <param name="_E">Arguements.</param>
        private void GeneralOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // Only a change to the news setting alters the layout, so other general settings are
            // ignored. The name is compared as a literal string and must match the settings
            // property exactly.
            if (_E.PropertyName == "EnableRSS")
            {
                UpdateTileHeights();
            }
        }

        /// <summary>
        /// Updates tiles height.
        /// </summary>
        private void UpdateTileHeights()
        {
            // Each tile's size is derived from the current grid track sizes minus a fixed margin,
            // so it can only be right after layout has run; before the first layout ActualHeight
            // and ActualWidth are 0 and every value here comes out negative (for example 0 - 50 =
            // -50). Tiles with a single row lose 50, tiles that span two rows lose 70.
            MRUFileHeight = firstRow.ActualHeight - 50f;
            // The news tile spans rows 0 and 1, so its height is the sum of both rows. With rows
            // of 200 and 250 it gets 200 + 250 - 70 = 380.
            RSSHeight = firstRow.ActualHeight + secondRow.ActualHeight - 70f;
            MonitoringHeight = secondRow.ActualHeight + thirdRow.ActualHeight - 70f;
            LinksHeight = thirdRow.ActualHeight - 50f;
            RSSWidth = thirdColumn.ActualWidth - 70f;
            MonitoringWidth = secondColumn.ActualWidth - 50f;
            MRUTemplateHeight = firstRow.ActualHeight + secondRow.ActualHeight - 70f;
            // The span is reset to one column on every call, so that turning the news feed back on
            // shrinks the monitoring tile again instead of keeping the wider layout.
            this.MonitoringColumnSpan = 1;

            // This reads MainViewModel without a null check, so Initialize must have run before
            // the first SizeChanged or Show; otherwise this line throws.
            if (!MainViewModel.Settings.GeneralSettings.EnableRSS)
            {
                // When news is disabled, monitoring takes over the third column. With a second
                // column of 300 and a third of 400 the width becomes 300 - 50 + 400 = 650, and the
                // span becomes 3.
                MonitoringWidth = MonitoringWidth + thirdColumn.ActualWidth;
                this.MonitoringColumnSpan = 3;
            }
        }

        /// <summary>
        /// On lite view format.
        /// </summary>
        public bool IsLiteView
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Left windows commands.
        /// </summary>
        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands
        {
            // A new empty command set is returned on each get, so this view adds no window
            // commands of its own.
            get { return new WindowCommands(); }
        }

        /// <summary>
        /// Right windows commands.
        /// </summary>
        public MahApps.Metro.Controls.WindowCommands RightWindowCommands
        {
            get { return new WindowCommands(); }
        }

        /// <summary>
        /// Flyouts control.
        /// </summary>
        public MahApps.Metro.Controls.FlyoutsControl Flyouts
        {
            get { return new FlyoutsControl(); }
        }

        /// <summary>
        /// View control context.
        /// </summary>
        public UserControl ViewControlContext
        {
            get
            {
                return null;
            }
        }
    }
}
