/*
 * Hosts one program document as a WPF user control and groups several child views for it into one
 * unit of the main window. The constructor builds the child list from the document: an edition
 * view first, then either a lite or a full tools view depending on an option check, then either a
 * part info view or, for PTO documents, a part variable view. Initialize must run after
 * construction. It hands the document to each child, initializes the children, sets the label and
 * subscribes to change events, which Dispose removes again. Keyboard shortcuts are handled here
 * first and otherwise passed on to the active child view.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Obnotec.CAMSharp.CAMLib.Service.HyperComboOptimization;
using Obnotec.DNCLib.Machine.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.EditionView;
using Obnotec.TISIS.Views.PartInfoView;
using Obnotec.TISIS.Views.PartVariableView;
using Obnotec.TISIS.Views.SuccessionView;
using Obnotec.TISIS.Views.Tools;
using Obnotec.TISIS.Views.Tools.Lite;
using Obnotec.TISIS.Controls.SuccessionEditor;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.DocumentView
{
    /// <summary>
    /// Logique d'interaction pour DocumentView.xaml
    /// </summary>
    public partial class DocumentView : System.Windows.Controls.UserControl, IView, System.IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        private MainViewModel mMainViewModel;

        /// <summary>
        /// Set by Initialize; notifies bindings, which resolve against this control because the
        /// constructor makes it its own DataContext.
        /// </summary>
        public MainViewModel MainViewModel
        {
            get { return mMainViewModel; }
            set
            {
                mMainViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Builds a new BitmapImage on every read, with no caching. A CAM project document that has
        /// a file name gets the CAM icon; next the lower-cased file extension is compared with a
        /// fixed string for the DNC icon; otherwise the default TISIS icon is returned. Document
        /// must be set before this is read.
        /// </summary>
        public ImageSource Image
        {
            get 
            {
                if (Document.FileName != null)
                {
                    if (Document is CAMProjectDocument)
                    {
                        BitmapImage lBitmapImage = new BitmapImage();
                        lBitmapImage.BeginInit();
                        lBitmapImage.UriSource = new Uri("/Obnotec.TISIS;component/Resources/CAMInfo_24x24.png", UriKind.Relative);
                        lBitmapImage.EndInit();
                        return lBitmapImage;
                    }
                }
                // Untitled documents (null FileName) skip both checks and fall through to the
                // default icon; GetExtension keeps the leading dot.
                if (Document.FileName != null)
                {
                    if (System.IO.Path.GetExtension(Document.FileName).ToLower() == "Obnotec.TISIS.Document.DNCProgramDocument")
                    {
                        BitmapImage lBitmapImage = new BitmapImage();
                        lBitmapImage.BeginInit();
                        lBitmapImage.UriSource = new Uri("/Obnotec.TISIS;component/Resources/DncInfo_16x16.png", UriKind.Relative);
                        lBitmapImage.EndInit();
                        return lBitmapImage;
                    }
                }

                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.UriSource = new Uri("/Obnotec.TISIS;component/Resources/TISISInfo_24x24.png", UriKind.Relative);
                bitmapImage.EndInit();
                return bitmapImage; 
            }
        }

        /// <summary>
        /// Uses the same selection steps and the same resources as Image, as a separate property
        /// for the selected state.
        /// </summary>
        public ImageSource ImageSelected
        {
            get 
            {
                if (Document.FileName != null)
                {
                    if (Document is CAMProjectDocument)
                    {
                        BitmapImage lBitmapImage = new BitmapImage();
                        lBitmapImage.BeginInit();
                        lBitmapImage.UriSource = new Uri("/Obnotec.TISIS;component/Resources/CAMInfo_24x24.png", UriKind.Relative);
                        lBitmapImage.EndInit();
                        return lBitmapImage;
                    }
                }
                if (Document.FileName != null)
                {
                    if (System.IO.Path.GetExtension(Document.FileName).ToLower() == "Obnotec.TISIS.Document.DNCProgramDocument")
                    {
                        BitmapImage lBitmapImage = new BitmapImage();
                        lBitmapImage.BeginInit();
                        lBitmapImage.UriSource = new Uri("/Obnotec.TISIS;component/Resources/DncInfo_16x16.png", UriKind.Relative);
                        lBitmapImage.EndInit();
                        return lBitmapImage;
                    }
                }

                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.UriSource = new Uri("/Obnotec.TISIS;component/Resources/TISISInfo_24x24.png", UriKind.Relative);
                bitmapImage.EndInit();
                return bitmapImage; 
            }
        }

        /// <summary>
        /// Filled only by the constructor, in display order; Initialize, Show, Hide and Dispose
        /// iterate it, and shortcut forwarding tests membership in it.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<IView> mSubViews;
        public System.Collections.ObjectModel.ObservableCollection<IView> SubViews
        {
            get { return mSubViews; }
        }

        private bool mIsChildExpanded = false;
        /// <summary>
        /// Only stored and notified here; nothing in this class reads it.
        /// </summary>
        public bool IsChildExpanded
        {
            get { return mIsChildExpanded; }
            set
            {
                mIsChildExpanded = value;
                OnPropertyChanged();
            }
        }

        private bool mIsSelected = false;
        public bool IsSelected
        {
            get { return mIsSelected; }
            // Notifies first, then applies the selected or unselected background brush to this
            // control according to the new value.
            set
            {
                mIsSelected = value;
                OnPropertyChanged();
                ApplicationColorSettings.ModifyStyleBackgroundColorBrush(this, mIsSelected);
            }
        }

        /// <summary>
        /// Tests the shortcuts in order, and the first match runs its command and returns.
        /// Modifiers are compared with ==, so Ctrl+Shift+S does not count as Ctrl+S. Only keys that
        /// match none of these reach the forwarding at the end.
        /// </summary>
        public void ProcessKeyboardShortcut(System.Windows.Input.KeyEventArgs _EventArgs)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.F9)
            {
                // The boolean results of these document commands are stored but not used.
                bool lReturn = Document.ExportTAum();
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.S)
            {
                bool lReturn = Document.SaveDocument();
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.Z)
            {
                if (Document.DataManager.CommandManager.CanUndo)
                {
                    Document.DataManager.CommandManager.Undo();
                }
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.Y)
            {
                if (Document.DataManager.CommandManager.CanRedo)
                {
                    Document.DataManager.CommandManager.Redo();
                }
                return;
            }
            // Ctrl+F5 and Ctrl+F6 both call ShowCodeViewer.
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.F5)
            {
                this.ShowCodeViewer();
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.F6)
            {
                bool lReturn = this.ShowCodeViewer();
                return;
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.F7)
            {
                Document.ImportTAum();
                return;
            }
            // WPF reports Key.System while Alt is held and puts the real key in SystemKey, so this
            // branch matches Alt+F9. The DRC-disable option then decides which retract command
            // runs.
            if (_EventArgs.Key == Key.System && _EventArgs.SystemKey == Key.F9)
            {
                if (ApplicationViewSettings.Instance.CheckIfHasOption(EnumApplicationOption.Option_Disable_DRC_Functions) == false)
                {
                    Document.CommandDRCBRCCHCMaxRetract();
                    return;
                }
                else
                {
                    Document.CommandDRCLmaxRetract();
                    return;
                }
            }
            if (Keyboard.Modifiers == ModifierKeys.Control && _EventArgs.Key == Key.F12)
            {
                Document.CamOptimizationCommand();
                return;
            }
            // Unhandled keys are forwarded only when the main view model's active view is one of
            // this document's children; otherwise they are dropped here.
            if (SubViews.Contains(MainViewModel.ActiveView))
            {
                MainViewModel.ActiveView.ProcessKeyboardShortcut(_EventArgs);
            }

        }

        public EnumViewAlignment Alignment
        {
            get
            {
                return EnumViewAlignment.Default;
            }
        }

        private string mLabel;

        /// <summary>
        /// Written by UpdateViewLabel; holds the file name, or the untitled text, plus the modified
        /// marker.
        /// </summary>
        public string Label
        {
            get { return mLabel; }
            set
            {
                mLabel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read copies the colour of the shared application resource into a new
        /// SolidColorBrush, so changes to the returned brush do not touch the resource. If the
        /// resource is missing or is not a SolidColorBrush, the as cast yields null and reading
        /// Color throws.
        /// </summary>
        public System.Windows.Media.Brush MainMenuSelectedColor
        {
            get
            {
                return new System.Windows.Media.SolidColorBrush((System.Windows.Application.Current.Resources[ApplicationData.mMainMenuSelectedColor] as System.Windows.Media.SolidColorBrush).Color);
            }
        }

        public System.Windows.Media.Brush MainMenuColor
        {
            get
            {
                return new System.Windows.Media.SolidColorBrush((System.Windows.Application.Current.Resources[ApplicationData.mMainMenuColor] as System.Windows.Media.SolidColorBrush).Color);
            }
        }

        public bool IsClosable
        {
            get { return false; }
        }

        /// <summary>
        /// Requires Document, which the constructor sets. Each child gets the document before its
        /// own Initialize call, so it can use the document while initializing.
        /// </summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
            IsLiteView = Document.IsLiteView;
            foreach (IView lView in mSubViews)
            {
                if (lView is Views.Tools.ToolsMainView)
                {
                    (lView as Views.Tools.ToolsMainView).Document = Document;
                }
                if (lView is Views.Tools.Lite.ToolsLiteMainView)
                {
                    (lView as Views.Tools.Lite.ToolsLiteMainView).Document = Document;
                }
                if (lView is Views.PartInfoView.PartInfoMainView)
                {
                    (lView as Views.PartInfoView.PartInfoMainView).Document = Document;
                }
                if (lView is Views.EditionView.EditionMainView)
                {
                    (lView as Views.EditionView.EditionMainView).Document = Document;
                }
                if (lView is Views.PartVariableView.PartVariableMainView)
                {
                    (lView as Views.PartVariableView.PartVariableMainView).Document = Document;
                    // PartVariableMainView exists only for PTO documents, and the succession
                    // request is hooked only if its SuccessionMainView already exists at this
                    // point; Dispose removes the same handler.
                    if (PartVariableMainView.SuccessionMainView != null)
                    {
                        PartVariableMainView.SuccessionMainView.RequestOpenDocumentWithCustomChoice += EditProgram;
                    }
                }
                lView.Initialize(_MainViewModel);
            }
            // The first label is built as unmodified, whatever the command manager state.
            UpdateViewLabel(Document.FileName, false);
            // These subscriptions make the publishers hold references to this view until Dispose
            // removes them.
            MainViewModel.PropertyChanged += MainViewModel_PropertyChanged;
            Document.PropertyChanged += Document_PropertyChanged;
        }

        /// <summary>
        /// Returns whether the view may close. Only a modified document prompts: Yes closes only if
        /// saving succeeds, No closes without saving, and Cancel keeps the view open. A successful
        /// close removes the document from the main view model.
        /// </summary>
        public bool Close()
        {
            bool lClose = true;
            if (Document.DataManager.CommandManager.IsModified)
            {
                // Activates this view before the prompt, so the question is asked while this
                // document is the active view.
                MainViewModel.ActiveView = this;
                MessageBoxResult result = ObnotecMessageBox.Show(LocalizationManager.Translate("$DocumentCloseModified$", false), Document.Label, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                switch (result)
                {
                    case MessageBoxResult.No:
                        break;
                    case MessageBoxResult.Yes:
                        if (!Document.SaveDocument())
                        {
                            lClose = false;
                        }
                        break;
                    case MessageBoxResult.Cancel:
                        lClose = false;
                        break;
                    // Any result other than the three handled ones throws
                    // InvalidOperationException.
                    default:
                        throw new InvalidOperationException();
                }
            }
            if (lClose)
            {
                MainViewModel.RemoveDocument(Document);
            }
            return lClose;
        }

        /// <summary>
        /// Returns a new, empty flyouts control on every read.
        /// </summary>
        public MahApps.Metro.Controls.FlyoutsControl Flyouts
        {
            get
            {
                return new MahApps.Metro.Controls.FlyoutsControl();
            }
        }

        /// <summary>
        /// Builds new window commands on each read, bound to the current view model and document.
        /// Reading this before Initialize passes a null MainViewModel.
        /// </summary>
        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands
        {
            get
            {
                DocumentViewWindowCommands result = new DocumentViewWindowCommands();
                result.MainViewModel = MainViewModel;
                result.Document = Document;
                return result;
            }
        }

        public MahApps.Metro.Controls.WindowCommands RightWindowCommands
        {
            get
            {
                // A new, empty set of right-hand window commands on every read.
                return new MahApps.Metro.Controls.WindowCommands();
            }
        }

        private Obnotec.TISIS.Document.ProgramDocumentBase mDocument;

        /// <summary>
        /// Moves the command manager subscription from the old document to the new one, so only the
        /// current document's notifications reach this view. Any non-null document must have a
        /// DataManager and a CommandManager.
        /// </summary>
        public Obnotec.TISIS.Document.ProgramDocumentBase Document
        {
            get { return mDocument; }
            set
            {
                if (mDocument != null)
                {
                    mDocument.DataManager.CommandManager.PropertyChanged -= CommandManager_PropertyChanged;
                }
                mDocument = value;
                if (mDocument != null)
                {
                    mDocument.DataManager.CommandManager.PropertyChanged += CommandManager_PropertyChanged;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rebuilds the label, including the current modified flag, when the command manager
        /// reports a change named "ActiveDocument".
        /// </summary>
        private void CommandManager_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveDocument")
            {
                UpdateViewLabel(Document.FileName, Document.DataManager.CommandManager.IsModified);
            }
        }

        private bool mVisibleInMainMenu;

        /// <summary>
        /// Only stored and notified here.
        /// </summary>
        public bool VisibleInMainMenu
        {
            get { return mVisibleInMainMenu; }
            set
            {
                mVisibleInMainMenu = value;
                OnPropertyChanged();
            }
        }

        private EditionMenuBar mMenuBar;

        /// <summary>
        /// Created and initialized once, on first read, with the MainViewModel of that moment; a
        /// read before Initialize gives the menu bar a null view model. Dispose disposes it only if
        /// it was created.
        /// </summary>
        public System.Windows.Controls.UserControl MenuBar
        {
            get
            {
                if (mMenuBar == null)
                {
                    mMenuBar = new EditionMenuBar();
                    mMenuBar.Initialize(MainViewModel);
                }
                return mMenuBar;
            }
        }

        public System.Windows.Controls.UserControl View
        {
            get { return this; }
        }

        /// <summary>
        /// Restores the remembered child as the main view model's active view, then shows every
        /// child. When MainViewModel is null, only the children are shown.
        /// </summary>
        public void Show()
        {
            if (MainViewModel != null)
            {
                MainViewModel.ActiveView = ActiveView;
            }
            foreach (IView lView in SubViews)
            {
                lView.Show();
            }
        }

        public void Hide()
        {
            foreach (IView lView in SubViews)
            {
                lView.Hide();
            }
        }

        /// <summary>
        /// Disposes the children and the menu bar, then removes every handler added by the Document
        /// setter and Initialize. MainViewModel and Document must be non-null here, so Initialize
        /// must have run, or the unsubscribing throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            foreach (IView lView in SubViews)
            {
                lView.Dispose();
            }
            if (mMenuBar != null)
            {
                mMenuBar.Dispose();
            }
            if (PartVariableMainView != null)
            {
                if (PartVariableMainView.SuccessionMainView != null)
                {
                    PartVariableMainView.SuccessionMainView.RequestOpenDocumentWithCustomChoice -= EditProgram;
                }
            }
            Document.DataManager.CommandManager.PropertyChanged -= CommandManager_PropertyChanged;
            Document.PropertyChanged -= Document_PropertyChanged;
            MainViewModel.PropertyChanged -= MainViewModel_PropertyChanged;
        }

        /// <summary>
        /// On "IsModified", the marker is taken from the command manager's flag, not from the
        /// event. For example, a modified "part.tis" becomes "part.tis    *****".
        /// </summary>
        private void Document_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsModified")
            {
                UpdateViewLabel(Document.FileName, Document.DataManager.CommandManager.IsModified);
            }
        }

        /// <summary>
        /// Each child view property below is assigned once in the constructor. ToolsMainView and
        /// ToolsLiteMainView exclude each other, as do PartInfoMainView and PartVariableMainView,
        /// so one of each pair stays null.
        /// </summary>
        private EditionMainView mEditionMainView;

        public EditionMainView EditionMainView
        {
            get { return mEditionMainView; }
            set
            {
                mEditionMainView = value;
                OnPropertyChanged();
            }
        }

        private ToolsMainView mToolsMainView;

        public ToolsMainView ToolsMainView
        {
            get { return mToolsMainView; }
            set
            {
                mToolsMainView = value;
                OnPropertyChanged();
            }
        }

        private PartInfoMainView mPartInfoMainView;

        public PartInfoMainView PartInfoMainView
        {
            get { return mPartInfoMainView; }
            set
            {
                mPartInfoMainView = value;
                OnPropertyChanged();
            }
        }

        private PartVariableMainView mPartVariableMainView;

        public PartVariableMainView PartVariableMainView
        {
            get { return mPartVariableMainView; }
            set
            {
                mPartVariableMainView = value;
                OnPropertyChanged();
            }
        }

        private bool mIsLiteView = false;
        /// <summary>
        /// Copied from the document in Initialize; the setter is protected, so outside code can
        /// only read it.
        /// </summary>
        public bool IsLiteView
        {
            get { return mIsLiteView; }
            protected set
            {
                mIsLiteView = value;
                OnPropertyChanged();
            }
        }

        private ToolsLiteMainView mToolsLiteMainView;

        public ToolsLiteMainView ToolsLiteMainView
        {
            get { return mToolsLiteMainView; }
            set
            {
                mToolsLiteMainView = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No context control is offered; always null.
        /// </summary>
        public UserControl ViewControlContext
        {
            get { return null; }
        }

        /// <summary>
        /// The child view to restore on Show. It starts as the edition view and is updated by
        /// MainViewModel_PropertyChanged.
        /// </summary>
        private IView ActiveView;

        /// <summary>
        /// InitializeComponent runs before DataContext is set, and Document is set before any child
        /// is built, because the option and type checks read it. The passed document must not be
        /// null.
        /// </summary>
        public DocumentView(Obnotec.TISIS.Document.ProgramDocumentBase _Document)
        {
            this.InitializeComponent();
            this.DataContext = this;
            Document = _Document;
            mSubViews = new ObservableCollection<IView>();
            EditionMainView = new EditionMainView();
            this.EditionMainView.IsTabHeaderVisible = false;
            mSubViews.Add(this.EditionMainView);
            // Without the full-features option, the lite tools view is used instead of the full
            // one.
            if (Document.CheckIfHasOption(Obnotec.TISIS.Right.EnumApplicationOption.Option_Full_Features) == false)
            {
                ToolsLiteMainView = new ToolsLiteMainView();
                this.ToolsLiteMainView.IsTabHeaderVisible = false;
                mSubViews.Add(this.ToolsLiteMainView);
            }
            else
            {
                ToolsMainView = new ToolsMainView();
                this.ToolsMainView.IsTabHeaderVisible = false;
                mSubViews.Add(this.ToolsMainView);
            }
            // Non-PTO documents get the part info view, which also receives this view as its
            // parent; PTO documents get the part variable view.
            if ((Document is Obnotec.TISIS.Document.PTODocument) == false)
            {
                PartInfoMainView = new PartInfoMainView();
                this.PartInfoMainView.IsTabHeaderVisible = false;
                PartInfoMainView.ParentView = this;
                mSubViews.Add(this.PartInfoMainView);
            }
            else
            {
                PartVariableMainView = new PartVariableMainView();
                this.PartVariableMainView.IsTabHeaderVisible = false;
                mSubViews.Add(this.PartVariableMainView);
            }
            ActiveView = this.EditionMainView;
        }

        /// <summary>
        /// On "ActivatedDocument", the main view model's active view is remembered only if it is
        /// one of these children. Activating another document's view therefore leaves this view's
        /// remembered child unchanged.
        /// </summary>
        private void MainViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActivatedDocument")
            {
                if (SubViews.Contains(MainViewModel.ActiveView))
                {
                    ActiveView = MainViewModel.ActiveView;
                }
            }
        }

        /// <summary>
        /// Keeps only the file name part of the path. A null or empty name gives the translated
        /// "$Untitled$" text, and a modified document gets four spaces and five asterisks appended.
        /// </summary>
        private void UpdateViewLabel(string _FileName, bool _IsModified)
        {
            string lLabel = String.Empty;
            if (!String.IsNullOrEmpty(_FileName))
            {
                lLabel = System.IO.Path.GetFileName(_FileName);
            }
            else
            {
                lLabel = LocalizationManager.Translate("$Untitled$", false);
            }
            if (_IsModified)
            {
                lLabel = lLabel + "    *****";
            }
            Label = lLabel;
        }

        /// <summary>
        /// Handles the succession view's open request. A null program, or one not in this
        /// document's DataManager.Programs, is ignored. Otherwise the matching program view model
        /// is selected and the edition view is activated. First throws if no view model wraps the
        /// program.
        /// </summary>
        private void EditProgram(Obnotec.DNCLib.Part.Data.Program _Program)
        {
            if (_Program == null)
            {
                return;
            }
            if (Document.DataManager.Programs.Contains(_Program))
            {
                Document.SelectedProgram = Document.GetProgramViewModels().First(x => x.DataEntity == _Program);
                MainViewModel.ActiveView = EditionMainView;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name. The handler is copied to a local
        /// first, so an unsubscribe between the null check and the call cannot lead to a call on
        /// null.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
