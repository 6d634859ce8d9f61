/*
 * Implements the pilot home page as a user control that plugs into the main shell through IView:
 * it sits on the left of the menu, cannot be closed, and brings no sub-views, window commands or
 * flyouts of its own. Initialize has to run first, because it stores the MainViewModel and looks
 * up the NC controller, and every event handler below reads through that stored model. Tile
 * minimize toggles are written into the pilot home settings, and a machine name edit is handed to
 * the current machine. The NC button navigates to the SDF main view when one is registered.
 * Setters raise PropertyChanged so that XAML bindings follow the NC controller, the model,
 * selection and menu visibility.
 */
namespace Obnotec.TISIS.Views.Pilot.HomeView
{
     using System;
     using System.Collections.ObjectModel;
     using System.ComponentModel;
     using System.Diagnostics.CodeAnalysis;
     using System.Linq;
     using System.Windows;
     using System.Windows.Controls;
     using System.Windows.Input;
     using System.Windows.Media;
     using System.Windows.Media.Imaging;
     using Controls.Tiles;
     using Services.Focas;
     using MahApps.Metro.Controls;
     using MessageBox = System.Windows.MessageBox;
     using Resources;
     using SDFView;

     /// <summary>
     /// Interaction logic for PilotHomeView.xaml
     /// </summary>
     public partial class PilotHomeView : UserControl, IView, IDisposable, INotifyPropertyChanged
     {
          #region Fields

          private MainViewModel mMainViewModel;
          private bool          mSelected;
          private bool          mVisibleInMainMenu;
          private NCController  mNCController;

          #endregion Fields

          #region Constructors

          public PilotHomeView()
          {
               this.InitializeComponent();
          }

          #endregion Constructors

          #region IDisposable Members

          public void Dispose()
          {
          }

          #endregion IDisposable Members

          #region IView Members

          public string Label
          {
               get { return Strings.PilotHomeView_DisplayName; }
          }

          public UserControl View
          {
               get { return this; }
          }

          public Brush MainMenuSelectedColor
          {
               // Each read builds a new brush from the colour of the main window's resource, so
               // callers get their own brush rather than the shared resource. If the resource is
               // not a SolidColorBrush, the as-cast yields null and reading Color throws.
               get { return new SolidColorBrush((Application.Current.MainWindow.FindResource("MaterialDesignPageViewHeaderColor") as SolidColorBrush).Color); }
          }

          public Brush MainMenuColor
          {
               get { return new SolidColorBrush((Application.Current.MainWindow.FindResource("MaterialDesignPageViewBackground") as SolidColorBrush).Color); }
          }

          public bool IsClosable
          {
               get { return false; }
          }

          public bool Close()
          {
               return false;
          }

          public bool IsLiteView
          {
               get { return false; }
          }

          public UserControl MenuBar
          {
               get
               {
                    // A new menu bar is built on every read and given the model held at that
                    // moment, so a read before Initialize passes it a null model.
                    PilotHomeMenuBar lMenubar = new PilotHomeMenuBar();

                    lMenubar.SetParent(this.MainViewModel);

                    return lMenubar;
               }
          }

          public void Initialize(MainViewModel _MainViewModel)
          {
               this.MainViewModel = _MainViewModel;

               // Takes the first registered NCControllerService. If there is none, NCController
               // keeps its previous value, which is null on a fresh control, and no change
               // notification is raised.
               NCControllerService lNCControllerService = this.MainViewModel.Services.OfType<NCControllerService>().FirstOrDefault();

               if (lNCControllerService != null)
               {
                    this.NCController = lNCControllerService.Service;
               }
          }

          public NCController NCController
          {
               get { return this.mNCController; }
               set
               {
                    this.mNCController = value;
                    this.OnPropertyChanged("NCController");
               }
          }

          public MainViewModel MainViewModel
          {
               get { return this.mMainViewModel; }
               set
               {
                    this.mMainViewModel = value;
                    this.OnPropertyChanged("MainViewModel");
               }
          }

          public void Show()
          {
          }

          public void Hide()
          {
          }

          public ImageSource Image
          {
               get
               {
                    BitmapImage lResult = new BitmapImage();
                    // Setting UriSource between BeginInit and EndInit makes the image load with
                    // that source. The icon string must be an absolute URI, otherwise the Uri
                    // constructor throws. Every read decodes a fresh image.
                    lResult.BeginInit();

                    lResult.UriSource = new Uri(Strings.IconView_PilotHome);

                    lResult.EndInit();

                    return lResult;
               }
          }

          public ImageSource ImageSelected
          {
               get
               {
                    // Loads the same icon as Image, so the menu entry looks the same whether or
                    // not it is selected.
                    BitmapImage lResult = new BitmapImage();
                    lResult.BeginInit();

                    lResult.UriSource = new Uri(Strings.IconView_PilotHome);

                    lResult.EndInit();

                    return lResult;
               }
          }

          public EnumViewAlignment Alignment
          {
               get { return EnumViewAlignment.Left; }
          }

          public ObservableCollection<IView> SubViews
          {
               // Returns a new empty collection on every read, so anything added to it is not
               // kept.
               get { return new ObservableCollection<IView>(); }
          }

          public bool IsChildExpanded
          {
               get { return true; }
          }

          public bool IsSelected
          {
               get { return this.mSelected; }
               set
               {
                    this.mSelected = value;
                    this.OnPropertyChanged("IsSelected");
               }
          }

          public bool VisibleInMainMenu
          {
               get { return this.mVisibleInMainMenu; }
               set
               {
                    this.mVisibleInMainMenu = value;
                    this.OnPropertyChanged("VisibleInMainMenu");
               }
          }

          #endregion IView Members

          #region INotifyPropertyChanged Members

          /// <summary>
          /// Keeps the event's delegate field out of serialization, so subscribers are not
          /// serialized along with the control.
          /// </summary>
          [field: NonSerialized]
          public event PropertyChangedEventHandler PropertyChanged;

          protected virtual void OnPropertyChanged(string _PropertyName)
          {
               // Copying the event to a local before the null check means an unsubscribe between
               // the check and the call cannot turn the invocation into a null call.
               PropertyChangedEventHandler lHandler = this.PropertyChanged;

               if (lHandler != null)
               {
                    lHandler(this, new PropertyChangedEventArgs(_PropertyName));
               }
          }

          #endregion INotifyPropertyChanged Members

          #region Private methods

          private void NewsTile_OnMinimizedStateChange(object _Sender, RoutedEventArgs _E)
          {
               // Runs after the tile toggles and copies its new IsMinimized value into the
               // settings, so the settings hold the state of the last toggle.
               this.MainViewModel.Settings.PilotHome.IsNewsTileMinimized = this.newsTile.IsMinimized;
          }

          private void TipsTile_OnMinimizedStateChange(object _Sender, RoutedEventArgs _E)
          {
               this.MainViewModel.Settings.PilotHome.IsTipsTileMinimized = this.tipsTile.IsMinimized;
          }

          #region IView methods

          public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
          {
          }

          public WindowCommands LeftWindowCommands
          {
               // Fresh, empty command and flyout containers are returned on every read, so the
               // shell gets nothing extra from this view.
               get { return new WindowCommands(); }
          }

          public WindowCommands RightWindowCommands
          {
               get { return new WindowCommands(); }
          }

          public FlyoutsControl Flyouts
          {
               get { return new FlyoutsControl(); }
          }

          public System.Windows.Controls.UserControl ViewControlContext
          {
               get { return null; }
          }

          #endregion IView methods

          private void MachineNameEditableTextBlock_OnEndEdit(object _Sender, EventArgs _E)
          {
               // The sender is taken to be the EditableTextBlock that ended editing. If it is not
               // one, the cast gives null and reading Text throws. The final text goes through
               // SetNameForSave rather than being assigned directly.
               Controls.EditableTextBlock.EditableTextBlock lEditableTextBlock = (_Sender as Controls.EditableTextBlock.EditableTextBlock);

               this.MainViewModel.CurrentMachine.SetNameForSave(lEditableTextBlock.Text);
          }

          private void ButtonShowNC_OnClick(object _Sender, RoutedEventArgs _E)
          {
               // OfType already filters the pilot views, so the query just takes the first
               // SDFMainView. If none is registered, the click does nothing.
               SDFMainView lSDFMainView = (from SDFMainView _SDFMainView
                                           in this.MainViewModel.PilotViews.OfType<SDFMainView>()
                                           select _SDFMainView).FirstOrDefault();

               if (lSDFMainView != null)
               {
                    this.MainViewModel.NavigateToView(lSDFMainView);
               }
          }
          #endregion Private methods
     }
}
