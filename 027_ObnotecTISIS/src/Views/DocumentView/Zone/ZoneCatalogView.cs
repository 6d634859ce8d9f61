/*
 * A WPF user control that acts as a main-menu entry for a zone catalog document, and it holds one
 * ZonesView as its only sub-view from construction onward. The caller must set Document before
 * calling Initialize. Initialize passes the main view model to each sub-view, hands the document
 * to the ZonesView and builds the label from Document.FileName, so a null document throws there.
 * While a document is attached, its command manager's PropertyChanged events rebuild the label,
 * which carries a marker when the document is dirty. Close asks whether to save a dirty document
 * before removing it, and save, undo, redo and close shortcuts are handled here while other keys
 * go to the selected sub-view.
 */
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ViewModels;
using Obnotec.TISIS.Views.ZoneView;
using MahApps.Metro.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Views.DocumentView.Zone
{
    /// <summary>
    /// Interaktionslogik für ZoneCatalogView.xaml
    /// </summary>
    public partial class ZoneCatalogView : UserControl, IView, IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Child views. The constructor fills this once with a single ZonesView, and SubViews,
        /// Show, Image, ImageSelected, Dispose and keyboard routing all read from it.
        /// </summary>
        ObservableCollection<IView> s_SubViews;
        MainViewModel m_MainViewModel;
        /// <summary>
        /// The attached document. The Document setter moves the command manager subscription to it,
        /// so only the current document can trigger label updates.
        /// </summary>
        ZoneCatalogDocument m_DocumentCatalogDocument = null;
        System.String m_Label;
        System.Boolean m_VisibleInMainMenu;
        System.Boolean m_IsChildExpanded;
        System.Boolean m_IsSelected;
        UserControl m_MenuBar;
        

        #endregion

        #region Constructors

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public ZoneCatalogView()
        {
            InitializeComponent();

            // Bindings in the control's markup resolve against this object's own properties, such
            // as Label and SubViews.
            DataContext = this;

            s_SubViews = new ObservableCollection<IView>();

            // The ZonesView is created without a document. It only receives one in Initialize,
            // after its own Initialize call.
            var zonesView = new ZonesView()
            {
                RefreshOnStart = false
            };            
            s_SubViews.Add(zonesView);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gibt den MainViewModel zurück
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
                this.OnPropertyChanged();
            }
        }

        public ZoneCatalogDocument Document 
        {

            get
            {
                return m_DocumentCatalogDocument;
            }
            set
            {
                // The handler is detached from the old command manager before replacing the
                // document. Otherwise the old document could keep rewriting this view's label.
                // Assigning the same document again detaches and reattaches, which leaves exactly
                // one handler.
                if (m_DocumentCatalogDocument != null)
                {
                    m_DocumentCatalogDocument.Modifiable.CommandManager.PropertyChanged -= CommandManager_PropertyChanged;
                }

                m_DocumentCatalogDocument = value;

                if (m_DocumentCatalogDocument != null)
                {
                    m_DocumentCatalogDocument.Modifiable.CommandManager.PropertyChanged += CommandManager_PropertyChanged;
                }

                this.OnPropertyChanged();

            } 
        
        }
      

        public Brush MainMenuSelectedColor
        {
            // Each read builds a new brush that copies only the Color of the accent resource. If
            // that resource is missing or is not a SolidColorBrush, the cast gives null and
            // reading Color throws.
            get { return new SolidColorBrush((Application.Current.Resources["MahApps.Brushes.Accent4"] as SolidColorBrush).Color); }
        }

        public Brush MainMenuColor
        {
            get { return new SolidColorBrush((Application.Current.Resources["MahApps.Brushes.Accent3"] as SolidColorBrush).Color); }
        }


        #endregion

        #region Eventhandler

        private void CommandManager_PropertyChanged(Object _Sender, System.ComponentModel.PropertyChangedEventArgs _E)
        {
            // Only "CanExecute" notifications refresh the label. The modified marker then follows
            // whatever IsDirty reports at that moment, so it can appear and disappear as commands
            // run or are undone.
            if (_E.PropertyName == "CanExecute")
            {
                UpdateLabel(Document.FileName, Document.Modifiable.CommandManager.IsDirty);
            }
        }

        #endregion

        #region IDispose

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Disposes each sub-view in turn, which here is the single ZonesView. The document and
            // its subscription are left as they are.
            foreach (var view in SubViews)
            {
                view.Dispose();
            }
        }

        #endregion

        #region IView

        /// <summary>
        /// Label der View die im Hauptmenü zu sehen ist
        /// </summary>
        public System.String Label
        {
            get
            {
                return m_Label;
            }
            private set
            {
                m_Label = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Content
        /// </summary>
        public UserControl View
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Leiste unter dem Hauptmenü in der die den Kindern und dem UserControl die Möglichkeit gegeben wird eine MenüBar zu implementieren
        /// </summary>
        public UserControl MenuBar
        {
            get
            {
                return m_MenuBar;
            }
            private set
            {
                m_MenuBar = value;
            }
        }

        public void Show()
        {
            if (MainViewModel != null)
            {
                // Selecting this entry in the main menu selects its first sub-view instead of this
                // view. Without a main view model nothing happens.
                MainViewModel.SelectNextView(SubViews.FirstOrDefault());
            }
        }

           
        public void Hide()
        {
        }

        public ImageSource Image
        {
            get
            {
                // Whether or not the first sub-view has a non-blank label, the same gray 24x24
                // zone icon is returned. Each read creates a new BitmapImage, and OnLoad makes it
                // read the pack resource completely during EndInit.
                if (SubViews.FirstOrDefault() != null)
                {
                    if (!string.IsNullOrWhiteSpace(SubViews.FirstOrDefault().Label))
                    {
                        BitmapImage bitmapImage = new BitmapImage();

                        bitmapImage.BeginInit();
                        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        bitmapImage.UriSource = new Uri("pack://application:,,,/TISIS-Base;component/Resources/Zonen_24x24_gray.png");
                        bitmapImage.EndInit();

                        return bitmapImage;
                    }
                }

                BitmapImage retImage = new BitmapImage();

                retImage.BeginInit();
                retImage.CacheOption = BitmapCacheOption.OnLoad;
                retImage.UriSource = new Uri("pack://application:,,,/TISIS-Base;component/Resources/Zonen_24x24_gray.png");
                retImage.EndInit();

                return retImage;
            }
        }

        public ImageSource ImageSelected
        {
            get
            {
                // As with Image, both paths load the same colored 24x24 zone icon, freshly created
                // on every read.
                if (SubViews.FirstOrDefault() != null)
                {
                    if (!string.IsNullOrWhiteSpace(SubViews.FirstOrDefault().Label))
                    {
                        BitmapImage bitmapImage = new BitmapImage();

                        bitmapImage.BeginInit();
                        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        bitmapImage.UriSource = new Uri("pack://application:,,,/TISIS-Base;component/Resources/Zonen_24x24.png");
                        bitmapImage.EndInit();

                        return bitmapImage;
                    }
                }

                BitmapImage retImage = new BitmapImage();

                retImage.BeginInit();
                retImage.CacheOption = BitmapCacheOption.OnLoad;
                retImage.UriSource = new Uri("pack://application:,,,/TISIS-Base;component/Resources/Zonen_24x24.png");
                retImage.EndInit();

                return retImage;
            }
        }

        /// <summary>
        /// Alignment
        /// </summary>
        public EnumViewAlignment Alignment
        {
            // Always reports vertical alignment.
            get { return EnumViewAlignment.Vertical; }
        }

        /// <summary>
        /// VisibleInMainMenu
        /// </summary>
        public System.Boolean VisibleInMainMenu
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
        /// Methode erstellt den Content der View (TITEL)
        /// </summary>
        /// <param name="_MainViewModel">dient als Übergabeparameter</param>
        public void Initialize(MainViewModel _MainViewModel)
        {
            // The view model is stored first so that OnPropertyChanged fires before the sub-views
            // are initialized.
            MainViewModel = _MainViewModel;

            foreach (var subview in SubViews)
            {
                subview.Initialize(_MainViewModel);

                // Only the ZonesView gets the document, and it gets it after its own Initialize
                // has run.
                if (subview is ZonesView)
                {
                    (subview as ZonesView).Document = Document;
                }
            }

            // The initial label is built as unmodified, regardless of the document's current
            // IsDirty value.
            UpdateLabel(Document.FileName, false);            
        }

        /// <summary>
        /// Updated das Label.
        /// Wenn das Dokument geändert wurde, wird eine Markierung an das Label gehangen
        /// </summary>        
        private void UpdateLabel(System.String _FileName, System.Boolean _IsModified)
        {

            String prefix = "";
            
            // A path such as "C:\data\zones.xml" becomes "zones.xml". A null or empty file name
            // falls back to the translated catalog title.
            if (!String.IsNullOrEmpty(_FileName))
            {
                prefix = System.IO.Path.GetFileName(_FileName);
            }
            else
            {
                prefix = Obnotec.TISIS.Translation.Resources.ZonesCardsTitle;
            }

            

            if (_IsModified)
            {
                // A dirty document gets the translated PrefixSpace text appended, so "zones.xml"
                // then ends with that marker.
                prefix = prefix + Obnotec.TISIS.Translation.Resources.PrefixSpace;
            }

            // The private setter raises PropertyChanged, which updates the main menu entry.
            Label = prefix;
        }

        /// <summary>
        /// Subviews
        /// </summary>        
        public ObservableCollection<IView> SubViews
        {
            get
            {
                return s_SubViews;
            }
        }

        /// <summary>
        /// Zeigt an ob die Child View expaned ist (die obere Liste im Hauptfenster)
        /// </summary>
        public System.Boolean IsChildExpanded
        {
            get
            {
                return m_IsChildExpanded;
            }
            set
            {
                m_IsChildExpanded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Zeigt an ob diese View selektiert ist
        /// </summary>
        public System.Boolean IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                m_IsSelected = value;
                OnPropertyChanged();

                // Runs on every assignment, even if the value is unchanged. PropertyChanged is
                // raised first, then the selection state is passed on.
                this.ViewState_IsSelected(m_IsSelected);
            }
        }

     

        /// <summary>
        /// Returns true or false whether a view can be closed by the user or not
        /// </summary>
        public System.Boolean IsClosable
        {
            get
            {
                // The user cannot close this view directly. Closing happens through Close or the
                // keyboard shortcuts.
                return false;
            }
        }

        public System.Boolean Close()
        {
            System.Boolean retVal = true;

            // A clean document is removed without asking.
            if (Document.Modifiable.CommandManager.IsDirty)
            {
                // The view is brought forward before the prompt, so the dialog relates to the
                // visible document.
                MainViewModel.SelectNextView(this);

                MessageBoxResult result = System.Windows.MessageBox.Show(
                    Translation.Resources.DocumentIsDirty,
                    Document.Name,
                    MessageBoxButton.YesNoCancel,
                    MessageBoxImage.Question);

                switch (result)
                {
                    // Cancel keeps the document open.
                    case MessageBoxResult.Cancel:
                        retVal = false;
                        break;

                    case MessageBoxResult.Yes:
                        // If the save fails, for example because the user aborts, the document
                        // stays open.
                        if (!Document.Save())
                        {
                            retVal = false;
                        }
                        break;

                    // No discards the changes and lets the document be removed.
                    case MessageBoxResult.No:
                        break;

                    default:
                        // A YesNoCancel box should yield only the three results above, so any
                        // other result is treated as an error.
                        throw new InvalidOperationException();
                }                                
            }

            if (retVal)
            {
                // Removal happens only after a clean state, a successful save, or an explicit No.
                MainViewModel.RemoveDocument(Document);
            }

            return retVal;
        }

        /// <summary>
        /// Erstellt das LeftWindowCommands Objekt
        /// </summary>
        public WindowCommands LeftWindowCommands
        {
            get
            {
                // Each read builds a new command bar wired to the current view model and document.
                ZoneCatalogViewWindowCommands windowCommands = new ZoneCatalogViewWindowCommands();
                windowCommands.AddZonesViewWindowCommand(MainViewModel);
                windowCommands.AddZoneCatalogViewWindowCommand(Document);                
                return windowCommands;
            }
        }

        public WindowCommands RightWindowCommands
        {
            // Each read returns a new, empty command bar.
            get { return new WindowCommands(); }
        }

        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
            // Modifiers are compared for equality, so Ctrl+Shift+S reaches only the SaveAs branch
            // and Ctrl+Alt+S matches no branch at all.
            if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift) && _EventArgs.Key == Key.S)
            {
                Document.SaveAs();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.S)
            {
                Document.Save();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.Z)
            {
                // When there is nothing to undo, the key does nothing.
                if (Document.Modifiable.CommandManager.CanUndo)
                {
                    Document.Modifiable.CommandManager.Undo();
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.Y)
            {
                // When there is nothing to redo, the key does nothing.
                if (Document.Modifiable.CommandManager.CanRedo)
                {
                    Document.Modifiable.CommandManager.Redo();
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.W)
            {
                // Ctrl+W and Ctrl+F4 trigger the same close path.
                this.View_Close();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.F4)
            {
                this.View_Close();
            }
            else if (SubViews.Contains(MainViewModel.SelectedView))
            {
                // A key is forwarded only if the selected view is one of this control's sub-views.
                // Otherwise it is ignored.
                MainViewModel.SelectedView.ProcessKeyboardShortcut(_EventArgs);
            }
            
        }

        /// <summary>
        /// Always false, and the same holds for the null flyouts and null view control context
        /// below.
        /// </summary>
        public bool IsLiteView
        {
            get { return false; }
        }

        public FlyoutsControl Flyouts
        {
            get { return null; }
        }

        public UserControl ViewControlContext
        {
            get { return null; }
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Event für PropertyChanged
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Methode um ein Event beim Property-Changed auszulösen
        /// </summary>
        /// <param name="_PropertyName">Der geänderte Property-Name</param>
        protected virtual void OnPropertyChanged([CallerMemberName]System.String _PropertyName = null)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a call on null.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
