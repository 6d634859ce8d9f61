/*
 * Presents a sub-program editor document as a WPF view in the main window. It acts as its own data
 * context and owns one child SubProgramEditionMainView, which is hidden from the main menu. After
 * construction, Initialize must be called: it stores the main view model, gives the document to
 * the child view, initializes that child and sets the header label. The document's command manager
 * drives the header label, which gets a trailing '*' when there are unsaved changes. Close offers
 * to save before handing the document back to the main view model, and Dispose releases the child
 * views and the event subscription.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MahApps.Metro.Controls;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Views.EditionView;
using Obnotec.TISIS.Views.SubProgramEditorView;

namespace Obnotec.TISIS.Views.DocumentView.SubProgramEditor
{
    /// <summary>
    /// Logique d'interaction pour SubProgramEditorDocumentView.xaml
    /// </summary>
    public partial class SubProgramEditorDocumentView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        private MainViewModel _mainViewModel;
        private SubProgramEditorDocument _Document;
        /// <summary>
        /// Backing field for Label; it is written only through the private setter, which
        /// ChangeLabel uses.
        /// </summary>
        string lbl;
        private bool m_VisibleInMainMenu;
        private ObservableCollection<IView> _views;
        private bool _isChildExpanded;
        private bool _Isselected;
        /// <summary>
        /// Backing field for the SubProgramEditionMainView property.
        /// </summary>
        private SubProgramEditionMainView Test;
        public SubProgramEditorDocumentView(SubProgramEditorDocument _Document)
        {
            InitializeComponent();
            DataContext = this;
            // Going through the property setter subscribes to the document's command manager.
            this.Document = _Document;
            //setup child view
            this._views = new ObservableCollection<IView>();
            // _views must be created first, because SubViews returns it and Add would fail on
            // null.
            this.SubProgramEditionMainView = new SubProgramEditionMainView();
            SubProgramEditionMainView.VisibleInMainMenu = false;
            SubViews.Add(SubProgramEditionMainView);
        }

        public MainViewModel MainViewModel
        {
            get { return _mainViewModel; }
            set
            {
                _mainViewModel = value;
                OnPropertyChanged();
            }
        }
        public SubProgramEditorDocument Document
        {
            get { return _Document; }
            set
            {
                // The handler is removed from the previous command manager before the new one is
                // hooked, so replacing the document leaves no handler on the old one. A non-null
                // document must have a non-null CommandManager.
                if (_Document != null)
                {
                    _Document.CommandManager.PropertyChanged -= new PropertyChangedEventHandler(CommandManager_PropertyChanged);
                }
                _Document = value;
                if (_Document != null)
                {
                    _Document.CommandManager.PropertyChanged += new PropertyChangedEventHandler(CommandManager_PropertyChanged);
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The property of the CommandManager.
        /// When it is changed, we must ensure the display of the document (show a '*' in the header)
        /// </summary>
        private void CommandManager_PropertyChanged(object _Sender , PropertyChangedEventArgs _E)
        {
            // nameof(Document) is the string "Document", so only change notifications with that
            // exact property name refresh the label. All other command-manager notifications are
            // ignored.
            if (_E.PropertyName == nameof(Document))
            {
                //refreshing the label
                ChangeLabel(Document.Label, Document.CommandManager.HasUnsavedChanges);
            }
        }

        public SubProgramEditionMainView SubProgramEditionMainView
        {
            get { return Test; }
            set
            {
                Test = value;
                OnPropertyChanged();
            }
        }

        public void Dispose()
        {

            // Each child view is disposed, but the SubViews collection itself is not cleared.
            foreach (var v in SubViews)
            {
                v.Dispose();
            }
            if (Document != null)
            {
                // A new delegate built from the same instance and method compares equal to the one
                // added in the Document setter, so this removes that subscription.
                Document.CommandManager.PropertyChanged -= new PropertyChangedEventHandler(CommandManager_PropertyChanged);
            }
        }

        public string Label
        {
            get { return lbl; }

            private set
            {
                lbl = value;
                OnPropertyChanged();
            }
        }

        public UserControl View
        {
            get { return this; }
        }

        public UserControl MenuBar
        {
            get
            {
                // Builds a new menu bar on every read, bound to the current main view model, which
                // stays null until Initialize runs.
                EditionMenuBar menuBar = new EditionMenuBar();
                menuBar.DataContext = MainViewModel;
                return menuBar;
            }
        }

        public void Show()
        {
            if (this.MainViewModel != null)
            {
                // Selects the first child view, which is the edition view added in the
                // constructor. Nothing happens before Initialize has set MainViewModel.
                MainViewModel.SelectView(SubViews.FirstOrDefault());
            }
        }

        public void Hide()
        {
        }

        public ImageSource Image
        {
            // With a non-null document label, the document type's image name is parsed as an
            // absolute URI. Otherwise the relative fallback icon is used. A new BitmapImage is
            // created on each read.
            get { return Document.Label != null ? new BitmapImage(new Uri(Document.DocumentType.ImageName)) : new BitmapImage(new Uri("..\\images\\doc.ico", UriKind.Relative)); }
        }

        public ImageSource ImageSelected
        {
            // Same rule as Image, so the selected and unselected icons are identical.
            get { return Document.Label != null ? new BitmapImage(new Uri(Document.DocumentType.ImageName)) : new BitmapImage(new Uri("..\\images\\doc.ico", UriKind.Relative)); }
        }

        public EnumViewAlignment Alignment
        {
            get
            {
                return EnumViewAlignment.UP;
            }
        }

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
        /// MainViewModel is set before the loop so that each child receives an initialized owner.
        /// The edition view gets the document before its own Initialize call.
        /// </summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;

            foreach (IView v in this.SubViews)
            {
                if (v is SubProgramEditionMainView)
                {
                    (v as SubProgramEditionMainView).Document = this.Document;
                }
                v.Initialize(_MainViewModel);
            }
            // The label starts with no '*', whatever the command manager reports at this point.
            ChangeLabel(Document.Label, false);
        }

        /// <summary>
        /// Builds the header text. For example, ("Prog1", true) gives "Prog1*". A null or empty
        /// label falls back to the unsaved-document resource text, which also gets '*' when
        /// _HasChanges is true.
        /// </summary>
        private void ChangeLabel(string _NewLabel, bool _HasChanges)
        {
            string testLbl = "";
            if (string.IsNullOrEmpty(_NewLabel))
            {
                testLbl = ClepsyderResource.UnsavedDocument;
            }
            else
            {
                testLbl = _NewLabel;
            }
            if (_HasChanges)
            {
                testLbl = testLbl + "*";
            }
            Label = testLbl;
        }

        public ObservableCollection<IView> SubViews
        {
            get { return _views; }
        }

        public bool IsChildExpanded
        {
            get { return _isChildExpanded; }
            set
            {
                _isChildExpanded = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get { return _Isselected; }

            set
            {
                _Isselected = value;
                OnPropertyChanged();
                // Selecting the view expands its children and deselecting collapses them, so the
                // two flags always follow each other.
                IsChildExpanded = _Isselected;
            }
        }

        public bool IsClosable
        {
            get { return true; }
        }

        /// <summary>
        /// Returns whether the document was closed. Without unsaved changes it closes at once. Yes
        /// closes only if Save succeeds, No closes without saving, Cancel returns false without
        /// closing, and any other result throws.
        /// </summary>
        public bool Close()
        {
            bool canClose = true;
            if (Document.CommandManager.HasUnsavedChanges)
            {
                // Selects this view before the prompt is shown, so the question refers to the
                // visible document.
                MainViewModel.SelectView(this);
                MessageBoxResult res = TISISMessageBox.ShowMessage(ClepsyderResource.QuestionBeforeClosing, Document.Path, MessageBoxButton.YesNoCancel, MessageBoxImage.Asterisk);
                switch (res)
                {
                    case MessageBoxResult.Yes:
                        canClose = true;
                        //trying to save
                        if (!Document.Save())
                        {
                            canClose = false;
                        }
                        break;
                    case MessageBoxResult.No:
                        canClose = true;
                        break;
                    case MessageBoxResult.Cancel:
                        return false;
                    default:
                        throw new InvalidOperationException();
                }
            }
            if (canClose)
            {
                // The main view model carries out the actual close; this view only decides whether
                // it may happen.
                MainViewModel.CloseDocument(Document);
            }
            return canClose;
        }

        #region TISIS Plugin

        public WindowCommands LeftWindowCommands
        {
            get
            {
                // Builds a new command bar on every read, with the current view model and the
                // document as its context.
                SubProgramDocumentViewWindowCommands commands = new SubProgramDocumentViewWindowCommands();
                commands.MainViewModel = MainViewModel;
                commands.Context = Document;
                return commands;
            }
        }

        public WindowCommands RightWindowCommands
        {
            get
            {
                RightWindowCommands commands = new RightWindowCommands();
                return commands;
            }
        }

        public FlyoutsControl Flyouts
        {
            get
            {
                // An empty flyouts control, created anew on every read.
                return new FlyoutsControl();
            }
        }

        public Brush MainMenuSelectedColor
        {
            get
            {
                // Copies the colour of the application's brush resource into a new brush. The
                // resource must exist and be a SolidColorBrush, or reading the Color throws.
                return new SolidColorBrush((Application.Current.Resources["HighlightBrush"] as SolidColorBrush).Color);
            }
        }
        public Brush MainMenuColor
        {
            get
            {
                return new SolidColorBrush((Application.Current.Resources["BlackBrush"] as SolidColorBrush).Color);
            }
        }

        /// <summary>
        /// Shortcuts apply only when Control is the only modifier held, because the check uses
        /// equality, so Ctrl+Shift+S does not match. The return values of Open, Save and Close are
        /// discarded.
        /// </summary>
        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (_EventArgs.Key == Key.O)
                {
                    var toto = Document.OpenDocument();
                    return;
                }
            }
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (_EventArgs.Key == Key.S)
                {
                    var toto = Document.Save();
                    return;
                }
            }
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (_EventArgs.Key == Key.Z)
                {
                    // When nothing can be undone, execution falls through the remaining checks,
                    // none of which match Z, so the key does nothing.
                    if (Document.CommandManager.CanUndo)
                    {
                        Document.CommandManager.Undo();
                        return;
                    }
                }
            }
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (_EventArgs.Key == Key.F12)
                {
                    // Ctrl+F12 calls save-as on the command manager only when it reports that
                    // save-as is possible.
                    if (Document.CommandManager.CanSaveAs())
                    {
                        Document.CommandManager.SaveAs();
                        return;
                    }

                }
            }
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (_EventArgs.Key == Key.W)
                {
                    // Ctrl+W and Ctrl+F4 both go through Close, so unsaved changes still prompt.
                    var toto = Close();
                    return;
                }
            }
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (_EventArgs.Key == Key.F4)
                {
                    var toto = Close();
                    return;
                }
            }
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (_EventArgs.Key == Key.N)
                {
                    // Ctrl+N is the last check, so it needs no return.
                    Document.CreateDocument();
                }
            }
        }

        public Boolean IsLiteView
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// This view supplies no context control.
        /// </summary>
        public UserControl ViewControlContext { get { return null; } }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name. The handler is copied to a local
        /// so that the null check and the call use the same delegate.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
