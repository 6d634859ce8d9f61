/*
 * Hosts an article catalog document as a closable entry in the main window's view tree, with one
 * child ArticleCatalogView that does the actual catalog display. The constructor creates that
 * child collapsed. Setting Document subscribes to its command manager's change notifications, so
 * Label tracks the document path and gains an asterisk while changes are unsaved. Initialize must
 * run after Document is set, because it hands the document to the child and reads Document.Path
 * for the first label. Close offers to save modified work before asking MainViewModel to close the
 * document, and keyboard shortcuts are handled here or forwarded to the selected child.
 */
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.ExceptionHandling;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Properties;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Views.CatalogView;

namespace Obnotec.TISIS.Views.DocumentView.Article
{
    /// <summary>
    /// Interaction logic for CatalogDocumentView.xaml
    /// </summary>
    public partial class CatalogDocumentView : UserControl, IView
    {
        #region Variables Declaration

        /// <summary>
        /// Child views shown under this entry; the constructor fills it with exactly one
        /// ArticleCatalogView, and Show, Dispose, Initialize and shortcut forwarding all read from
        /// it.
        /// </summary>
        ObservableCollection<IView> _SubViews;
        ArticleCatalogDocument _Document;
        string _Label;

        bool _VisibleInMainMenu;

        MainViewModel _MainViewModel;

        bool _IsChildExpanded;

        bool _IsSelected;

        UserControl _MenuBar;

        #endregion
        public CatalogDocumentView()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control's own properties such as Label and
            // SubViews.
            this.DataContext = this;
            _SubViews = new ObservableCollection<IView>();
            IView catalogView = new ArticleCatalogView();
            // The catalog view starts collapsed and without a document; it receives the document
            // only in Initialize.
            catalogView.SetChildExpanded(false);
            _SubViews.Add(catalogView);
        }

        #region Properties

        public MainViewModel MainViewModel
        {
            get
            {
                return _MainViewModel;
            }
            set
            {
                _MainViewModel = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        ///     Gets or sets the document related to current view document view.
        /// </summary>
        public ArticleCatalogDocument Document
        {
            get
            {
                return _Document;
            }
            set
            {
                // Detaches from the previous document's command manager first, so a replaced
                // document no longer rewrites this label. The cast requires the command manager to
                // implement INotifyPropertyChanged.
                if (_Document != null)
                {
                    ((INotifyPropertyChanged)_Document.CommandManager).PropertyChanged -= this.CommandManager_PropertyChanged;
                }
                _Document = value;
                if (_Document != null)
                {
                    ((INotifyPropertyChanged)_Document.CommandManager).PropertyChanged += CommandManager_PropertyChanged;
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Handles the PropertyChanged event of the command manager.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        void CommandManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every command manager change except CurrentDocument rebuilds the label. For example,
            // IsModified turning true after an edit appends an asterisk, and turning false after a
            // save removes it.
            if (e.PropertyName != "CurrentDocument")
            {
                SetLabel(this.Document.Path, this.Document.CommandManager.IsModified);
            }
        }

        public void Dispose()
        {
            // Disposes each child view in turn.
            foreach (IView subView in this.SubViews)
            {
                subView.Dispose();
            }
        }

        public System.Windows.Media.Brush MainMenuSelectedColor
        {
            get
            {
                // Builds a new brush from the resource's colour on every read, so callers never
                // share the resource instance. If the resource is missing or is not a
                // SolidColorBrush, the as-cast yields null and reading Color throws.
                return new SolidColorBrush((Application.Current.Resources["TemplateLibraryModifiedDocument"] as SolidColorBrush).Color);
            }
        }

        public System.Windows.Media.Brush MainMenuColor
        {
            get
            {
                return new SolidColorBrush((Application.Current.Resources["TemplateLibraryDocuments"] as SolidColorBrush).Color);
            }
        }

        public string Label
        {
            get
            {
                return _Label;
            }
            private set
            {
                // Only SetLabel writes this, and it raises PropertyChanged so bound headers
                // refresh.
                _Label = value;
                OnPropertyChanged();
            }
        }

        public UserControl View
        {
            get
            {
                // The view shown for this entry is the control itself.
                return this;
            }
        }

        public UserControl MenuBar
        {
            get
            {
                return _MenuBar;
            }
            private set
            {
                _MenuBar = value;
            }
        }

        public void Show()
        {
            // Selects the first child (the catalog view) rather than this control. This does
            // nothing until Initialize has supplied MainViewModel, and selects null if SubViews
            // were empty.
            if (MainViewModel != null)
            {
                MainViewModel.SelectedView = SubViews.FirstOrDefault();
            }
        }

        public void Hide()
        {

        }

        public System.Windows.Media.ImageSource Image
        {
            get
            {
                // Uses the "On" icon when the document has a path whose extension, compared
                // case-insensitively, is not .tcdx. Example: "a.TCDX" gives the plain icon,
                // "a.xml" gives the On icon, and a null path (unsaved document) gives the plain
                // icon. A path with no extension yields "" and so also gives the On icon.
                if (this.Document.Path != null && Path.GetExtension(this.Document.Path).ToLower() != ".tcdx")
                {
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.UriSource = new Uri("pack://application:,,,/Obnotec.TISIS;component/Icons/ArticleCatalogOn.png");
                    img.EndInit();
                    return img;
                }
                // A new BitmapImage is created on each read.
                BitmapImage defaultImg = new BitmapImage();
                defaultImg.BeginInit();
                defaultImg.UriSource = new Uri("pack://application:,,,/Obnotec.TISIS;component/Icons/ArticleCatalog.png");
                defaultImg.EndInit();
                return defaultImg;
            }
        }

        public System.Windows.Media.ImageSource ImageSelected
        {
            get
            {
                // Same test and icons as Image, so the selected and unselected pictures are always
                // the same.
                if (this.Document.Path != null && Path.GetExtension(this.Document.Path).ToLower() != ".tcdx")
                {
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.UriSource = new Uri("pack://application:,,,/Obnotec.TISIS;component/Icons/ArticleCatalogOn.png");
                    img.EndInit();
                    return img;
                }
                BitmapImage defaultImg = new BitmapImage();
                defaultImg.BeginInit();
                defaultImg.UriSource = new Uri("pack://application:,,,/Obnotec.TISIS;component/Icons/ArticleCatalog.png");
                defaultImg.EndInit();
                return defaultImg;
            }
        }

        public EnumViewAlignment Alignment
        {
            get
            {
                return EnumViewAlignment.ChildView;
            }
        }

        public bool VisibleInMainMenu
        {
            get
            {
                return _VisibleInMainMenu;
            }
            set
            {
                _VisibleInMainMenu = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initializes the specified _ main view model.
        /// </summary>
        /// <param name="_MainViewModel">The _ main view model.</param>
        public void Initialize(MainViewModel _MainViewModel)
        {
            // Order matters: Document must already be set, since each child receives it and the
            // label dereferences Document.Path.
            this.MainViewModel = _MainViewModel;
            foreach (IView subView in this.SubViews)
            {
                subView.Initialize(_MainViewModel);
                // Only ArticleCatalogView children receive the document; children of any other
                // type would just be initialized.
                if (subView is ArticleCatalogView)
                {
                    (subView as ArticleCatalogView).Document = this.Document;
                }
            }
            // The first label is always built as unmodified; later state comes through
            // CommandManager_PropertyChanged.
            SetLabel(this.Document.Path, false);
        }

        private void SetLabel(string docLabel, bool modified)
        {
            var label = "";
            // A null, empty or whitespace path means the document has never been saved, so the
            // localized "_NewDocument" text is used instead.
            if (!String.IsNullOrWhiteSpace(docLabel))
            {
                label = LocalizeDescription.GetString(docLabel);
            }
            else
            {
                label = LocalizeDescription.GetString("_NewDocument", true);
            }
            if (modified)
            {
                // The trailing asterisk marks unsaved changes, e.g. a label "x" becomes "x*".
                label = label + "*";
            }
            this.Label = label;
        }

        public ObservableCollection<IView> SubViews
        {
            get
            {
                return _SubViews;
            }
        }

        public bool IsChildExpanded
        {
            get { return _IsChildExpanded; }
            set
            {
                _IsChildExpanded = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                OnPropertyChanged();
                // Listeners are notified of the new selection before UpdateAgregatedViewState
                // receives it.
                this.UpdateAgregatedViewState(value);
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
        /// Closes this instance.
        /// </summary>
        /// <returns>False if task is interrupted; otherwise true.</returns>
        public bool Close()
        {
            var result = true;
            if (Document.CommandManager.IsModified)
            {
                // Selects this view before prompting, so the document being asked about is the one
                // on screen.
                MainViewModel.SelectedView = this;
                var response = CustomMessageBox.Show(LocalizeDescription.GetString("_SaveDocumentMessage", true), Document.Name, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                // Yes proceeds only if Save succeeds, No discards changes, and Cancel aborts. Any
                // other dialog result throws ArgumentOutOfRangeException.
                switch (response)
                {
                    case MessageBoxResult.Yes:
                        result = true;
                        if (!Document.Save())
                        {
                            result = false;
                        }
                        break;
                    case MessageBoxResult.No:
                        result = true;
                        break;
                    case MessageBoxResult.Cancel:
                        result = false;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // An unmodified document skips the prompt and reaches this point with result still
            // true.
            if (result)
            {
                MainViewModel.CloseDocument(Document);
            }

            return result;
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        /// <returns>False if task is interrupted; otherwise true.</returns>
        public bool Save()
        {
            return Document.Save();
        }

        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
            // Modifiers are compared for exact equality, so Ctrl+Shift+S never also matches the
            // plain Ctrl+S branch. Every handled shortcut returns immediately.
            if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift) && _EventArgs.Key == Key.S)
            {
                Document.SaveAs();
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.S)
            {
                Document.Save();
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.Z)
            {
                // Undo and Redo run only when the command manager reports they are available;
                // otherwise the key is swallowed without forwarding.
                if (!Document.CommandManager.CanUndo)
                {
                    return;
                }
                Document.CommandManager.Undo();
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.Y)
            {
                if (!Document.CommandManager.CanRedo)
                {
                    return;
                }
                Document.CommandManager.Redo();
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.F4)
            {
                // Ctrl+F4 and Ctrl+W both go through Close, including its save prompt.
                this.Close();
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.W)
            {
                this.Close();
                return;
            }
            // Alt+F4 arrives as Key.System with the real key in SystemKey. It calls Document.Close
            // directly, bypassing this view's Close and its prompt.
            if (_EventArgs.Key == Key.System && _EventArgs.SystemKey == Key.F4)
            {
                Document.Close();
                return;
            }
            // Any remaining key goes to the selected view, but only when that view is one of this
            // control's children. MainViewModel must be set for this check.
            if (SubViews.Contains(MainViewModel.SelectedView))
            {
                MainViewModel.SelectedView.ProcessKeyboardShortcut(_EventArgs);
            }
        }

        public bool IsLiteView
        {
            get
            {
                return false;
            }
        }

        #endregion

        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands
        {
            get
            {
                // A new set of window commands is built on every read, bound to the current view
                // model and document.
                var result = new ArticleCatalogViewWindowCommands();
                result.MainViewModel = this.MainViewModel;
                result.Document = this.Document;
                return result;
            }
        }

        public MahApps.Metro.Controls.WindowCommands RightWindowCommands
        {
            get { return new ArticleCatalogViewCommandsGroup(); }
        }

        public MahApps.Metro.Controls.FlyoutsControl Flyouts
        {
            get { return new ArticleCatalogViewFlyoutsControl(); }
        }

        public UserControl ViewControlContext
        {
            get { return null; }
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local keeps an unsubscribe between the null check and the
            // call from causing a null invocation. CallerMemberName supplies the calling
            // property's name.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
