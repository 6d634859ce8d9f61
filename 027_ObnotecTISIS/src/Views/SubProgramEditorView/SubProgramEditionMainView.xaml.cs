/*
 * Hosts an AvalonEdit editor for a machine subprogram and keeps its text in step with
 * MainViewModel.CurrentSubProgram in both directions. Initialize seeds a TextDocument from the
 * view model, sets up syntax highlighting from the edition's current settings, and subscribes to
 * view-model, settings and document events. Edits raise UpdateFinished, which stamps
 * LastChangeTime and starts a single background task; that task waits for a quiet period, then
 * writes the text back on the UI thread. View-model changes flow the other way through
 * Document_PropertyChanged, which reloads the text and restores caret and selection. Find,
 * replace, comment and ISO-normalization commands all edit TextEditor.Document, and the batch
 * commands bracket their edits with BeginUpdate/EndUpdate on both the document and the view
 * model's ChangeTracker.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ISOTextEditor.Settings;
using Obnotec.EventLogger;
using Obnotec.EventLogger.Enums;
using Obnotec.EventLogger.ExceptionManagement;
using Obnotec.TISIS.Common.ExceptionManagement;
using Obnotec.TISIS.Common.Utils;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.MachineBackend.Access;
using Obnotec.TISIS.MachineBackend.Wrapper.Exceptions;
using Obnotec.TISIS.Options;
using ISOTextEditor;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Rendering;
using MahApps.Metro.Controls;

namespace Obnotec.TISIS.Views.SubProgramEditorView
{
    /// <summary>
    /// Interaction logic for SubProgramEditionMainView.xaml
    /// </summary>
    public partial class SubProgramEditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Quiet period, in milliseconds, that ChangeTracking waits after the last edit before
        /// pushing the text to the view model. It is polled every 100 ms, so the write-back lands
        /// roughly 800 to 900 ms after the last edit.
        /// </summary>
        private const int ANALYSE_TIMEOUT = 800; // milisecondes

        #region Private Variables

        /// <summary>
        /// Backs Document; Document.Editor.Edition supplies CurrentSettings, from which the font,
        /// colour and highlighting come.
        /// </summary>
        private SubProgramEditorDocument _Edition;
        private MainViewModel _MainViewModel;
        private bool _VisibleInMainMenu = false;
        private bool _IsSelected = false;
        private SubProgramFindAndReplaceDialog _SubProgramFindAndReplaceDialog;
        /// <summary>
        /// Built in Initialize from the current settings. When the edition switches to another
        /// settings object it is handed the new one, and the PropertyChanged subscription is moved
        /// along with it.
        /// </summary>
        private ISOTextEditor.Highlighting.ISOHighlighter _TextEditorHighlighting;

        /// <summary>
        /// Recomputed from the caret at the start of every FindNext/FindPrevious call, then
        /// overwritten with the position of a successful match, stored there as a 0-based column.
        /// </summary>
        private int _LastFindColumn;
        private int _LastFindLine;
        private string _LastFindString = "";

        private TextDocument _TextDocument;
        /// <summary>
        /// Pending debounce task. Null means no task is waiting: TextDocument_UpdateFinished starts
        /// a new task only while this is null, and ChangeTracking clears it when it finishes.
        /// </summary>
        private Task _ChangeTrackingTask;
        /// <summary>
        /// Written on the UI thread by each document update and read by ChangeTracking on a worker
        /// thread to measure the quiet period.
        /// </summary>
        private DateTime _LastChangeTime;

        #endregion

        #region Constructors

        public SubProgramEditionMainView()
        {
            this.InitializeComponent();
            // Makes the view itself the binding source, so the XAML binds to ActiveChannel,
            // SubProgramNumber, TextDocument and the other properties here.
            this.DataContext = this;
            TextEditor.TextArea.TextView.MouseLeftButtonDown += new MouseButtonEventHandler(TextViewOnMouseLeftButtonDown);
        }

        /// <summary>
        /// Moves the caret to the end of the line under a left click. The click Y is relative to
        /// the visible area, so the scroll offset is added to get the document-relative visual top
        /// that GetVisualLineFromVisualTop expects. When no visual line lies at that height, the
        /// caret is left alone.
        /// </summary>
        private void TextViewOnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            if (_Sender is TextView _TextView)
            {
                Point PositionInView = _E.GetPosition(_TextView);
                VisualLine LineClicked = _TextView.GetVisualLineFromVisualTop(PositionInView.Y + _TextView.ScrollOffset.Y);
                if (LineClicked != null)
                {
                    if (LineClicked.FirstDocumentLine != null)
                    {
                        // EndOffset excludes the line delimiter, so the caret lands after the last
                        // character and before the newline.
                        TextEditor.CaretOffset = LineClicked.FirstDocumentLine.EndOffset;
                    }
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Concatenates the capitalized text resource 56, the channel icon and the integer value of
        /// the active channel enum; a channel whose value is 2 ends in "2". Reading it requires
        /// MainViewModel to be set.
        /// </summary>
        public string ActiveChannel
        {
            get
            {
                string TittleChannel = TISISStringResources.TextCapitalized(56, true);
                string IconString = TISISApplicationIcons.ChannelAndIcon;
                int ChannelNumber = (int) MainViewModel.ActiveChannel;
                string        ToReturn          = string.Concat(TittleChannel, IconString, ChannelNumber.ToString());
                return ToReturn;
            }
        }

        /// <summary>
        /// Concatenates the subprogram icon with the view model's subprogram number.
        /// </summary>
        public string SubProgramNumber
        {
            get
            {
                string IconString = TISISApplicationIcons.SubProgram;
                int SubProgramNumber = MainViewModel.SubProgramNumber;
                string        ToReturn      = string.Concat(IconString, SubProgramNumber.ToString());
                return ToReturn;
            }
        }

        /// <summary>
        /// Concatenates the subprogram icon, the channel's character form from ToChar and the
        /// DoubleDot resource.
        /// </summary>
        public string SubProgramChannel
        {
            get
            {
                string IconString = TISISApplicationIcons.SubProgram;
                char Letter = MainViewModel.ActiveChannel.ToChar();
                string        ToReturn = string.Concat(IconString, Letter.ToString(), TISISStringResources.DoubleDot);
                return ToReturn;
            }
        }

        /// <summary>
        /// Raises PropertyChanged, so bindings that go through MainViewModel re-evaluate when the
        /// view model is assigned in Initialize.
        /// </summary>
        public MainViewModel MainViewModel
        {
            get { return _MainViewModel; }
            set
            {
                _MainViewModel = value;
                OnPropertyChanged();
            }
        }

        public SubProgramEditorDocument Document
        {
            get { return _Edition; }
            set
            {
                _Edition = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Created in Initialize from CurrentSubProgram; the notification lets bindings pick up the
        /// new instance.
        /// </summary>
        public TextDocument TextDocument
        {
            get { return _TextDocument; }
            set
            {
                _TextDocument = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Neither property raises PropertyChanged. They are shared between the UI-thread handlers
        /// and the ChangeTracking worker rather than used for binding.
        /// </summary>
        public Task ChangeTrackingTask
        {
            get
            {
                return _ChangeTrackingTask;
            }
            set
            {
                _ChangeTrackingTask = value;
            }
        }

        public DateTime LastChangeTime
        {
            get
            {
                return _LastChangeTime;
            }
            set
            {
                _LastChangeTime = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Detaches the handlers attached by the constructor and Initialize. It dereferences
        /// MainViewModel, Document and TextDocument, so it expects Initialize to have run with a
        /// non-null view model.
        /// </summary>
        public void Dispose()
        {
            MainViewModel.PropertyChanged -= Document_PropertyChanged;
            ((INotifyPropertyChanged) Document.Editor.Edition.CurrentSettings).PropertyChanged -= TextEditor_PropertyChanged;
            Document.Editor.Edition.PropertyChanged -= Edition_PropertyChanged;
            TextDocument.UpdateFinished -= TextDocument_UpdateFinished;
            TextEditor.TextArea.TextView.MouseLeftButtonDown -= TextViewOnMouseLeftButtonDown;
        }
        public string Label
        {
            get { return TISISStringResources.TextCapitalized(15); }
        }

        public UserControl View
        { get { return this; } }


        /// <summary>
        /// Builds a new menu bar on every read, wired to this view's document, view model and the
        /// view itself.
        /// </summary>
        public UserControl MenuBar
        {
            get
            {
                SubProgramEditionMenuBar ToReturn = new SubProgramEditionMenuBar();

                ToReturn.Edition = Document;
                ToReturn.MainViewModel = MainViewModel;
                ToReturn.View = this;

                return ToReturn;
            }
        }

        public void Show()
        {
        }

        /// <summary>
        /// Delegates to CloseFindDialog, which acts only when the dialog has focus.
        /// </summary>
        public void Hide()
        {
            CloseFindDialog();
        }

        /// <summary>
        /// Decodes a new BitmapImage on every read. Image and ImageSelected use the same icon.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                BitmapImage ToReturn = new BitmapImage();
                ToReturn.BeginInit();
                ToReturn.UriSource = new Uri(TISISApplicationIcons.Subprogram);
                ToReturn.EndInit();
                return ToReturn;
            }
        }

        public ImageSource ImageSelected
        {
            get
            {

                BitmapImage ToReturn = new BitmapImage();
                ToReturn.BeginInit();
                ToReturn.UriSource = new Uri(TISISApplicationIcons.Subprogram);
                ToReturn.EndInit();
                return ToReturn;
            }
        }

        public EnumViewAlignment Alignment
        {
            get { return EnumViewAlignment.Middle; }
        }

        public bool VisibleInMainMenu
        {
            get { return _VisibleInMainMenu; }
            set
            {
                _VisibleInMainMenu = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Subscribes to Document.Editor.Edition before anything else, so Document must already be
        /// assigned. With a null view model, the text document and its change tracking are skipped,
        /// but highlighting and font settings are still applied.
        /// </summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            this.MainViewModel = _MainViewModel;
            Document.Editor.Edition.PropertyChanged += Edition_PropertyChanged;

            if (MainViewModel != null)
            {
                // The editor starts with the view model's current subprogram text; later reloads
                // go through Document_PropertyChanged.
                TextDocument = new TextDocument(MainViewModel.CurrentSubProgram);

                MainViewModel.PropertyChanged += Document_PropertyChanged;

                TextDocument.UpdateFinished += TextDocument_UpdateFinished;
            }

            _TextEditorHighlighting = ISOTextEditor.Highlighting.ISOHighlighter.FromTextEditorSettings(Document.Editor.Edition.CurrentSettings);

            // Registers this view's highlighter in the application-wide HighlightingManager under
            // the name MachineCode for the .mpf extension.
            HighlightingManager.Instance.RegisterHighlighting("MachineCode",
                new string[] { ".mpf" }, _TextEditorHighlighting);

            TextEditor.SyntaxHighlighting = _TextEditorHighlighting;
            ((INotifyPropertyChanged) _TextEditorHighlighting.Settings).PropertyChanged += TextEditor_PropertyChanged;
            // Applies the settings once at start-up, since the settings handler only fires on
            // later changes.
            CurrentSettings_PropertyChanged();
        }

        /// <summary>
        /// Runs on any MainViewModel property change, whatever the property name, and replaces the
        /// whole editor text with CurrentSubProgram. Caret and selection are captured before the
        /// replacement and written back after it.
        /// </summary>
        private void Document_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            int _CaretOffset = TextEditor.CaretOffset;
            int _SelectionLength = TextEditor.SelectionLength;
            int _SelectionStart = TextEditor.SelectionStart;
            TextDocument.Text = MainViewModel.CurrentSubProgram;

            // The caret offset is compared against the new text length, and a caret past the end
            // of the new text is moved to its end.
            if (_CaretOffset > 1)
            {
                if (_CaretOffset > TextDocument.TextLength)
                {
                    _CaretOffset = TextDocument.TextLength;
                }
            }
            
            TextEditor.CaretOffset = _CaretOffset;
            TextEditor.SelectionLength = _SelectionLength;
            TextEditor.SelectionStart = _SelectionStart;
        }

        /// <summary>
        /// Debounces edits. Each update refreshes LastChangeTime, but a task is started only when
        /// none is pending, so a burst of typing produces one write-back after the quiet period.
        /// </summary>
        private void TextDocument_UpdateFinished(object sender, EventArgs e)
        {
            if (MainViewModel != null)
            {
                LastChangeTime = DateTime.Now;
                if (ChangeTrackingTask == null)
                {
                    ChangeTrackingTask = Task.Run(new Action(ChangeTracking));
                }
            }

        }

        /// <summary>
        /// Reacts only to the settings object itself being swapped. The handler is removed from the
        /// old settings before the highlighter takes the new object, so the old object no longer
        /// triggers redraws.
        /// </summary>
        private void Edition_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == "CurrentSettings")
            {
                ((INotifyPropertyChanged) _TextEditorHighlighting.Settings).PropertyChanged -= TextEditor_PropertyChanged;
                _TextEditorHighlighting.Settings = Document.Editor.Edition.CurrentSettings;
                ((INotifyPropertyChanged) _TextEditorHighlighting.Settings).PropertyChanged +=  TextEditor_PropertyChanged;
                CurrentSettings_PropertyChanged();
            }
        }

        /// <summary>
        /// Copies colour, font family, size and weight from the current settings onto the editor.
        /// </summary>
        private void CurrentSettings_PropertyChanged()
        {
            TextEditor.SetValue(ForegroundProperty, new SolidColorBrush(Document.Editor.Edition.CurrentSettings.Color));
            IHighlightingDefinition _Highlighting = TextEditor.SyntaxHighlighting;
            // Setting the same highlighting instance again would not register as a change.
            // Clearing it and setting it back makes the editor rebuild its colouring from the
            // updated settings.
            TextEditor.SyntaxHighlighting = null;
            TextEditor.SyntaxHighlighting = _Highlighting;
            TextEditor.SetValue(FontFamilyProperty, new FontFamily(Document.Editor.Edition.CurrentSettings.FontFamily));
            TextEditor.FontSize = Document.Editor.Edition.CurrentSettings.FontSize;
            TextEditor.SetValue(FontWeightProperty, Document.Editor.Edition.CurrentSettings.IsBold ? FontWeights.Bold:FontWeights.Normal);
            TextEditor.TextArea.SelectionBrush = SystemColors.HighlightBrush;
            // Repaints the visible lines so the new font and colours appear at once.
            TextEditor.TextArea.TextView.Redraw(DispatcherPriority.Normal);
        }

        private void TextEditor_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            CurrentSettings_PropertyChanged();
        }

        #region IView Interface Implementation

        /// <summary>
        /// Returns a new empty collection on every read: this view has no child views.
        /// </summary>
        public ObservableCollection<IView> SubViews
        {
            get
            {
                return new ObservableCollection<IView>();
            }
        }

        public bool IsChildExpanded
        {
            get { return false; }
        }

        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                _IsSelected = value;
                OnPropertyChanged();
            }
        }

        public bool IsClosable
        {
            get { return true; }
        }


        /// <summary>
        /// Detaches only the view-model handler and always allows closing; the other subscriptions
        /// are removed in Dispose.
        /// </summary>
        public bool Close()
        {
            MainViewModel.PropertyChanged -= Document_PropertyChanged;
            return true;
        }

        /// <summary>
        /// Each read returns a new, empty command set; Flyouts behaves the same way.
        /// </summary>
        public WindowCommands LeftWindowCommands
        {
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

        public Brush MainMenuSelectedColor
        {
            // Copies the colour of the application resource brush into a new brush. If the key is
            // missing or the resource is not a SolidColorBrush, the cast yields null and reading
            // .Color throws.
            get { return new SolidColorBrush((Application.Current.Resources["MahApps.Brushes.MainMenu.Identity.Selected"] as SolidColorBrush).Color); }
        }

        public Brush MainMenuColor
        {
            get { return new SolidColorBrush((Application.Current.Resources["MahApps.Brushes.MainMenu.Identity"] as SolidColorBrush).Color); }
        }
        #endregion

        #region Keyboard Shortcuts

        /// <summary>
        /// Modifiers is compared for equality, so only Ctrl alone counts: Ctrl+F opens the find
        /// dialog owned by the main window, while Ctrl+Shift+F does nothing.
        /// </summary>
        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
            if (System.Windows.Input.Keyboard.Modifiers == ModifierKeys.Control)
            {
                switch (_EventArgs.Key)
                {
                    case Key.F:
                        ShowFindDialog(Application.Current.MainWindow);
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #region IFindable Interface Implementation

        /// <summary>
        /// Ends the dialog only while it has keyboard focus; an unfocused dialog stays open.
        /// </summary>
        public void CloseFindDialog()
        {
            if (_SubProgramFindAndReplaceDialog != null)
            {
                if (_SubProgramFindAndReplaceDialog.IsFocused)
                {
                    _SubProgramFindAndReplaceDialog.WindowEndEdit();
                }
            }
        }
        public string LastFindString
        {
            get { return _LastFindString; }
        }

        /// <summary>
        /// Searches forward from the caret, selects the first match and scrolls to it. It does not
        /// wrap around: with no match ahead, it returns false and leaves the selection unchanged.
        /// Whole-word mode uses a \b-anchored regex; otherwise a culture-aware IndexOf is used.
        /// </summary>
        public bool FindNext(string _ToFind, bool _CaseSensitive = false, bool _WholeWord = true)
        {
            _LastFindString = _ToFind;
            // The start column is the caret column + 1, as document columns are 1-based. With a
            // match that was just selected, the caret sits after it, so the next search starts
            // right after the previous match. Example: caret at column 10 after a 4-character match
            // gives a start column of 11, which is just past the match at offset 6.
            _LastFindColumn = TextEditor.CaretOffset - TextEditor.Document.GetLineByOffset(TextEditor.CaretOffset).Offset + 1;
            _LastFindLine = TextEditor.Document.GetLineByOffset(TextEditor.CaretOffset).LineNumber;

            int _Offset = 0;
            int _LineNumber = 0;
            bool _IsFound = false;
            int _StartOffset = -1;

            if (_LastFindLine >= TextEditor.Document.TextLength)
            {
                return _IsFound;
            }

            // GetOffset maps the 1-based column back to an absolute offset, so the search begins
            // exactly at the caret. For example, caret 25 on a line starting at 20 gives column 6,
            // and 20 + 6 - 1 = 25.
            _StartOffset = TextEditor.Document.GetOffset(_LastFindLine, _LastFindColumn);

            StringComparison _TextComparison = _CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            int _FoundPosition = -1;
            if (_WholeWord)
            {
                RegexOptions _Options = RegexOptions.Compiled;
                if (!_CaseSensitive)
                {
                    _Options = RegexOptions.Compiled | RegexOptions.IgnoreCase;
                }
                // Regex.Escape makes any metacharacters in the search text literal. Matches starts
                // scanning at the caret offset, and only the first match is used.
                MatchCollection _Matches = new Regex(@"\b" + Regex.Escape(_LastFindString) + @"\b", _Options)
                    .Matches(TextEditor.Document.Text, _StartOffset);
                if (_Matches.Count > 0)
                {
                    _FoundPosition = _Matches[0].Index;
                }
            }
            else
            {
                // Plain search: culture-aware IndexOf from the caret, case-insensitive unless
                // requested.
                _FoundPosition = TextEditor.Document.Text.IndexOf(_LastFindString, _StartOffset, _TextComparison);
            }
            

            if (_FoundPosition > -1)
            {
                DocumentLine _Line = TextEditor.Document.GetLineByOffset(_FoundPosition);
                if (_Line != null)
                {
                    _Offset = _FoundPosition;
                    _LineNumber = _Line.LineNumber;
                }
            }

            if (TextEditor != null)
            {
                if (_FoundPosition > -1)
                {
                    try
                    {
                        // A failure to move the caret line is logged and does not stop the
                        // selection below.
                        TextEditor.TextArea.Caret.Line = _LineNumber;
                    }
                    catch (Exception Exception)
                    {
                        ExceptionExtensions.Log(ExceptionManager.Instance, Exception, Common.TISISModules.TISIS,
                            EventLogEntryType.Error, TISISControlsConsts.INFO_EDITION_VIEW);
                    }
                    // Select leaves the caret at the end of the match, which is where the next
                    // FindNext starts, so repeated calls step through successive matches.
                    TextEditor.Select(_Offset, _LastFindString.Length);
                    TextEditor.ScrollToLine(_LineNumber);
                    _LastFindColumn = _Offset - TextEditor.Document.GetLineByNumber(_LineNumber).Offset;
                    _LastFindLine = _LineNumber;

                    _IsFound = true;
                }
            }
            return _IsFound;
        }

        /// <summary>
        /// Mirror of FindNext that searches backward from before the caret and selects the nearest
        /// preceding match. It returns false, with no change to the selection, when nothing
        /// precedes.
        /// </summary>
        public bool FindPrevious(string _ToFind, bool _CaseSensitive = false, bool _WholeWord = true)
        {
            _LastFindString = _ToFind;
            // Unlike FindNext, this column is 0-based. GetOffset treats it as 1-based, which
            // together with the -1 below puts the start two characters before the caret.
            _LastFindColumn = TextEditor.CaretOffset - TextEditor.Document.GetLineByOffset(TextEditor.CaretOffset).Offset;
            _LastFindLine = TextEditor.Document.GetLineByOffset(TextEditor.CaretOffset).LineNumber;

            int _Offset = 0;
            int _LineNumber = 0;
            bool _IsFound = false;
            int _StartOffset = -1;

            // Example: a 3-character match selected at offsets 20 to 22 leaves the caret at 23, on
            // a line starting at 20. Column 3 maps to 22 and the -1 gives 21, so the current match
            // falls outside both the substring and the LastIndexOf window and is not found again.
            _StartOffset = TextEditor.Document.GetOffset(_LastFindLine, _LastFindColumn) - 1;
            // Clamps near the start of the document; with 0, the regex sees an empty prefix.
            if (_StartOffset < 0)
            {
                _StartOffset = 0;
            }

            StringComparison _TextComparison = _CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            int _FoundPosition = -1;
            if (_WholeWord)
            {
                RegexOptions _Options = RegexOptions.Compiled;
                if (!_CaseSensitive)
                {
                    _Options = RegexOptions.Compiled | RegexOptions.IgnoreCase;
                }
                MatchCollection _Matches = new Regex(@"\b" + Regex.Escape(_LastFindString) + @"\b", _Options)
                    .Matches(TextEditor.Document.Text.Substring(0, _StartOffset));

                if (_Matches.Count > 0)
                {
                    // The last match in the prefix is the one nearest the caret.
                    _FoundPosition = _Matches[_Matches.Count - 1].Index;
                }
            }
            else
            {
                _FoundPosition = TextEditor.Document.Text.LastIndexOf(_LastFindString, _StartOffset, _TextComparison);
            }

            if (_FoundPosition > -1)
            {
                DocumentLine _Line = TextEditor.Document.GetLineByOffset(_FoundPosition);
                if (_Line != null)
                {
                    _Offset = _FoundPosition;
                    _LineNumber = _Line.LineNumber;
                }
            }

            if (TextEditor != null)
            {
                if (_FoundPosition > -1)
                {
                    try
                    {
                        TextEditor.TextArea.Caret.Line = _LineNumber;
                    }
                    catch (Exception Exception)
                    {
                        ExceptionExtensions.Log(ExceptionManager.Instance, Exception, Common.TISISModules.TISIS,
                            EventLogEntryType.Error, TISISControlsConsts.INFO_EDITION_VIEW);
                    }
                    TextEditor.Select(_Offset, _LastFindString.Length);
                    TextEditor.ScrollToLine(_LineNumber);
                    _LastFindColumn = _Offset - TextEditor.Document.GetLineByNumber(_LineNumber).Offset;
                    _LastFindLine = _LineNumber;

                    _IsFound = true;
                }
            }
            return _IsFound;
        }

        /// <summary>
        /// Replaces the current selection only if it equals the search text: compared through
        /// ToLower when not case-sensitive, or exactly. It then moves on with FindNext and returns
        /// whether another match was selected, so a call with no matching selection just finds the
        /// first occurrence. Here whole-word defaults to false.
        /// </summary>
        public bool Replace(string _ToFind, string _ReplaceText, bool _CaseSensitive = false, bool _WholeWord = false)
        {
            if (TextEditor != null)
            {
                // if is found the expresion to find.
                if (!_CaseSensitive && TextEditor.SelectedText.ToLower().Equals(_ToFind.ToLower()) || TextEditor.SelectedText.Equals(_ToFind))
                {
                    int _Offset = TextEditor.SelectionStart;
                    // Remove the text to change.
                    TextEditor.Document.Remove(_Offset, TextEditor.SelectionLength);
                    // Insert the new text.
                    TextEditor.Document.Insert(_Offset, _ReplaceText);
                }
            }
            return FindNext(_ToFind, _CaseSensitive, _WholeWord);
        }

        /// <summary>
        /// Puts the caret at 0 and loops on Replace. Each true return means a match is now
        /// selected, and the next call replaces it. The final false call still replaces the last
        /// selected match, so the count equals the number of matches found.
        /// </summary>
        public int ReplaceAll(string _ToFind, string _ReplaceText, bool _CaseSensitive = false, bool _WholeWord = false)
        {
            int _FoundCount = 0;
            MainViewModel.ChangeTracker.BeginUpdate();
            TextEditor.Document.BeginUpdate();
            TextEditor.CaretOffset = 0;
            while (Replace(_ToFind, _ReplaceText, _CaseSensitive, _WholeWord))
            {
                _FoundCount += 1;
            }
            // Pushes the result straight to the view model instead of waiting for the debounce,
            // while both update brackets are still open.
            MainViewModel.CurrentSubProgram = TextEditor.Document.Text;
            TextEditor.Document.EndUpdate();
            MainViewModel.ChangeTracker.EndUpdate();
            return _FoundCount;
        }

        /// <summary>
        /// Counts non-overlapping regex matches over the whole text, independent of the caret. For
        /// example, "AA" in "AAAA" counts 2.
        /// </summary>
        public int FindCount(string _ToFind, bool _CaseSensitive = false, bool _WholeWord = false)
        {
            RegexOptions _Options;

            if (_CaseSensitive)
            {
                _Options = RegexOptions.Compiled;
            }
            else
            {
                _Options = RegexOptions.Compiled | RegexOptions.IgnoreCase;
            }

            Regex _Regex;

            if (!_WholeWord)
            {
                _Regex = new Regex(Regex.Escape(_ToFind), _Options);
            }
            else
            {
                _Regex = new Regex(@"\b" + Regex.Escape(_ToFind) + @"\b", _Options);
            }

            int _Count = 0;
            foreach (Match _Match in _Regex.Matches(TextEditor.Text))
            {
                _Count++;
            }
            return _Count;
        }

        /// <summary>
        /// Creates a new dialog when none exists or the existing one lacks focus, and the field
        /// then refers to the new instance. Otherwise it only focuses the existing dialog.
        /// </summary>
        public void ShowFindDialog(Window _Owner)
        {
            if (_SubProgramFindAndReplaceDialog == null ||
                !_SubProgramFindAndReplaceDialog.IsFocused)
            {
                _SubProgramFindAndReplaceDialog = new SubProgramFindAndReplaceDialog(this);
                _SubProgramFindAndReplaceDialog.Owner = _Owner;
                _SubProgramFindAndReplaceDialog.Show();
            }
            else
            {
                bool Focus = _SubProgramFindAndReplaceDialog.Focus();
                return;
            }
        }

        #endregion

		/// <summary>
		/// Rewrites the whole document in one pass. Letters, '#' and '/' are upper-cased, and a
		/// space is inserted before them when the preceding character is outside the allowed set;
		/// semicolons are removed. Each insert or removal before the caret shifts the saved caret
		/// offset, so the caret stays on the same character. Example: "g1x2;" becomes "G1 X2".
		/// </summary>
		public void NormalizeISOCode()
		{
			int _CaretOffset = TextEditor.CaretOffset;
			StringBuilder _NewText = new StringBuilder(TextEditor.Document.Text);
			bool __InInstruction = false;
			int __I = 0;
			while (__I < _NewText.Length)
			{
				char _Char = _NewText[__I];
				if (!__InInstruction)
				{
					if ((_Char >= 'A' && _Char <= 'Z') || (_Char >= 'a' && _Char <= 'z') || (_Char == '#')
					    || (_Char == '/'))
					{
						_NewText[__I] = Char.ToUpper(_Char);
						if (__I > 0)
						{
							char _LastChar = _NewText[__I - 1];
							// '@' to '[' covers the upper-case letters and '_' to 'z' the
							// lower-case ones. A digit or other punctuation before a letter
							// triggers the space, as with the '1' before 'x' in "g1x2".
							if (!((_LastChar >= '@' && _LastChar <= '[') || (_LastChar >= '_' && _LastChar <= 'z') ||
							      (_LastChar == '/') || (_LastChar == ' ') || (_LastChar == '\r') || (_LastChar == '\n')))
							{
								// After the insert, this index holds the space and the letter
								// moves one place right. The letter is examined again next, now
								// preceded by a space, so no second space is added.
								_NewText.Insert(__I, ' ');
								if (__I < _CaretOffset)
								{
									_CaretOffset += 1;
								}
							}
						}
					}
					else
					{
						if (_Char == ';')
						{
							_NewText.Remove(__I, 1);
							if (__I < _CaretOffset)
							{
								_CaretOffset -= 1;
							}
							// Steps back to offset the increment at the loop's end, so the
							// character shifted into this index is examined next.
							__I -= 1;
						}
					}
				}

				if (_Char == '\r')
				{
					__InInstruction = false;
				}
				else
				{
					if (_Char == '%')
					{
						__InInstruction = false;
					}
					else
					{
						if (__InInstruction && _Char == '(')
						{
							_NewText.Insert(__I, '\n');
							if (__I < _CaretOffset)
							{
								_CaretOffset += 1;
							}
							__InInstruction = false;
						}
					}
				}

				__I += 1;
			}
			// Replaces the document text in a single assignment, then restores the caret from the
			// adjusted offset.
			TextEditor.Document.Text = _NewText.ToString();
			TextEditor.CaretOffset = _CaretOffset;
		}

		/// <summary>
		/// With no selection, the range is the caret's whole line, up to but not including its
		/// delimiter.
		/// </summary>
		public void CommentSelectedCode()
		{
			int _SelectionStart = TextEditor.SelectionStart;
			int _SelectionEnd = TextEditor.SelectionStart + TextEditor.SelectionLength;
			if (TextEditor.SelectionLength == 0)
			{
				_SelectionStart = TextEditor.Document.GetLineByOffset(TextEditor.SelectionStart).Offset;
				_SelectionEnd = TextEditor.Document.GetLineByOffset(TextEditor.SelectionStart).EndOffset;
			}
			AddRemoveComment(TextEditor, _SelectionStart, _SelectionEnd, true);
		}
		/// <summary>
		/// A selection spanning several lines is uncommented line by line over whole lines. On a
		/// single line, it looks for the first "//" from the selection start. If none is usable, it
		/// retries from the line start, where offset 0 is also accepted. With no selection, the
		/// range runs to the end of the line.
		/// </summary>
		public void UncommentSelectedCode()
		{
			int _SelectionStart = TextEditor.SelectionStart;
			int _SelectionEnd = TextEditor.SelectionStart + TextEditor.SelectionLength;
			DocumentLine _StartLine = TextEditor.Document.GetLineByOffset(_SelectionStart);
			DocumentLine _EndLine = TextEditor.Document.GetLineByOffset(_SelectionEnd);
			if (TextEditor.SelectionLength == 0)
			{
				_SelectionStart = _StartLine.Offset;
				_SelectionEnd = _EndLine.EndOffset;
			}
			if (_StartLine.LineNumber < _EndLine.LineNumber)
			{
				AddRemoveComment(TextEditor, _StartLine.Offset, _EndLine.EndOffset, false);
				return;
			}
			_SelectionStart = TextEditor.Document.Text.IndexOf("//", _SelectionStart);
			if (_SelectionStart > 0 && _SelectionEnd > _SelectionStart)
			{
				AddRemoveComment(TextEditor, _SelectionStart, _SelectionEnd, false);
				return;
			}
			_SelectionStart = _StartLine.Offset;
			_SelectionStart = TextEditor.Document.Text.IndexOf("//", _SelectionStart);
			if (_SelectionStart >= 0 && _SelectionEnd > _SelectionStart)
			{
				AddRemoveComment(TextEditor, _SelectionStart, _SelectionEnd, false);
			}
		}

		/// <summary>
		/// Widens the range to whole lines, transforms that block line by line, and applies the
		/// result through UpdateText, all inside BeginUpdate/EndUpdate on the document and
		/// ChangeTracker. The start moves back to just after the previous '\n' only when the range
		/// itself contains a newline. Example: in "A;\nB;\nC;", range 1 to 4 becomes block 0 to 5,
		/// which is "A;\nB;".
		/// </summary>
		public void AddRemoveComment(TextEditor _TextEditor, int _StartOffset, int _EndOffset, bool _IsAddingMode)
		{
			MainViewModel.ChangeTracker.BeginUpdate();
			TextEditor.Document.BeginUpdate();
			// Retrieve the text editor text
			string _Text = _TextEditor.Document.Text;
			// Retrieve the selected text
			string _Selection = _Text.Substring(_StartOffset, _EndOffset - _StartOffset);
			int _NewStartOffset = _StartOffset;
			
			if (_Selection.Contains("\n"))
			{
				_NewStartOffset = 0;
				try
				{
					_NewStartOffset = _Text.LastIndexOf("\n", _StartOffset) + 1;
				}
				catch (Exception _Ex)
				{
					ExceptionExtensions.Log(ExceptionManager.Instance, _Ex, Common.TISISModules.TISIS, EventLogEntryType.Warning, TISISControlsConsts.INFO_EDITION_VIEW);
				}
			}

			int _Length = -1;
			try
			{
				// _Length holds an end offset, not a length: the index of the first '\n' at or
				// after the range end, or the text length when no newline follows.
				_Length = _Text.IndexOf("\n", _EndOffset);
			}
			catch (Exception _Ex)
			{
				ExceptionExtensions.Log(ExceptionManager.Instance, _Ex, Common.TISISModules.TISIS, EventLogEntryType.Warning, TISISControlsConsts.INFO_EDITION_VIEW);
			}
			if (_Length == -1)
			{
				_Length = _Text.Length;
			}

			string _NewSelection = _Text;
			if (_IsAddingMode)
			{
				_NewSelection = CommentTextLine(_Text.Substring(_NewStartOffset, _Length - _NewStartOffset), _NewStartOffset);
			}
			else
			{
				_NewSelection = UncommentTextLine(_Text.Substring(_NewStartOffset, _Length - _NewStartOffset), _NewStartOffset);
			}

			StringBuilder _NewText = new StringBuilder(_Text);
			_NewText.Remove(_NewStartOffset, _Length - _NewStartOffset);
			_NewText.Insert(_NewStartOffset, _NewSelection);

			// Update the document text
			UpdateText(_NewText.ToString());

			TextEditor.Document.EndUpdate();
			MainViewModel.ChangeTracker.EndUpdate();
		}

		/// <summary>
		/// Splits on '\n' and prefixes "//" to each line that contains ';' but no "//"; other lines
		/// are copied unchanged. A line without "; " also gets " ;" appended, so "G1 X2;" becomes
		/// "//G1 X2; ;". Any '\r' stays inside its line, and the trailing '\n' added after the last
		/// line is cut off, so the line count is kept.
		/// </summary>
		public string CommentTextLine(string _Text, int _StartOffset)
		{
			StringBuilder _NewText = new StringBuilder();
			string _Old = _Text;
			string[] _Lines = _Old.Split(new char[] { '\n' });
			for (int _I = 0; _I < _Lines.Length; _I += 1)
			{
				string _Line = _Lines[_I];
				if (_Line.Contains("//") || !_Line.Contains(";"))
				{
					_NewText.Append(_Line);
				}
				else
				{
					if (_Line.Contains("; "))
					{
						_NewText.Append("//");
						_NewText.Append(_Line);
					}
					else
					{
						_NewText.Append("//");
						_NewText.Append(_Line);
						_NewText.Append(" ;");
					}
				}
				_NewText.Append("\n");
			}
			return _NewText.ToString().Substring(0, _NewText.ToString().Length - 1);
		}
		/// <summary>
		/// Lines containing "//" are copied unchanged. In other lines, the first \* and the last *\
		/// delimiters are removed while the text between and around them is kept: for example, A
		/// \*B*\ C becomes A B C. A line without both delimiters is copied as is. The same
		/// split-and-trim scheme as CommentTextLine keeps the line count.
		/// </summary>
		public string UncommentTextLine(string _Text, int _StartOffset)
		{
			StringBuilder _NewText = new StringBuilder();
			string _Old = _Text;
			string[] _Lines = _Old.Split(new char[] { '\n' });
			for (int _I = 0; _I < _Lines.Length; _I += 1)
			{
				string _Line = _Lines[_I];
				if (!_Line.Contains("//"))
				{
					if (_Line.Contains("\\*"))
					{
						Match _Match = Regex.Match(_Line, @"\\\*(.*)\*\\");
						if (_Match.Success)
						{
							// The delimiters are dropped and the text between and around them is kept.
							_NewText.Append(_Line.Substring(0, _Match.Index) + _Match.Groups[1].Value + _Line.Substring(_Match.Index + _Match.Length));
							if (_Line.Contains("*)"))
							{
								_NewText.Append(" ;");
							}
						}
						else
						{
							_NewText.Append(_Line);
						}
					}
					else
					{
						_NewText.Append(_Line);
					}
				}
				else
				{
					_NewText.Append(_Line);
				}
				_NewText.Append("\n");
			}
			return _NewText.ToString().Substring(0, _NewText.ToString().Length - 1);
		}

        /// <summary>
        /// Applies the new text as a series of edits from diff-match-patch instead of replacing the
        /// document, so unchanged regions keep their positions. A running offset tracks the current
        /// document: EQUAL and INSERT advance it, DELETE does not, and DELETE followed by INSERT
        /// becomes one Replace. Example: EQUAL "G1 ", DELETE "X", INSERT "Y", EQUAL "2" moves the
        /// offset to 3, replaces one character there with "Y", and the offset then goes to 4 and 5.
        /// </summary>
        public void UpdateText(string _NewText)
        {
            if (MainViewModel == null)
            {
                return;
            }

            // Does nothing without a view model, so the comment commands then leave the text
            // unchanged.
            diff_match_patch __DMP = new diff_match_patch();
            List<Diff> __Diff = __DMP.diff_main(TextEditor.Text, _NewText, false);
            // Semantic cleanup merges tiny fragments into word-sized edits before they are
            // applied.
            __DMP.diff_cleanupSemantic(__Diff);

            int _CurrentOffset = 0;
            for (int __I = 0; __I < __Diff.Count; ++__I)
            {
                Diff _FirstPart = __Diff[__I];
                Diff _SecondPart = null;

                // check if we can pair with the following node
                if ((__I + 1) < __Diff.Count)
                {
                    _SecondPart = __Diff[__I + 1];
                }

                if (_FirstPart.operation == Operation.DELETE)
                {
                    TextSegment __Segment = new TextSegment();
                    __Segment.StartOffset = _CurrentOffset;
                    __Segment.Length = _FirstPart.text.Length;
                    if (_SecondPart != null && _SecondPart.operation == Operation.INSERT)
                    {
                        TextEditor.Document.Replace(__Segment, _SecondPart.text);

                        // The merged pair advances by the inserted length, and the INSERT is
                        // skipped because it has already been applied.
                        _CurrentOffset += _SecondPart.text.Length;
                        __I++;
                    }
                    else
                    {
                        TextEditor.Document.Remove(__Segment);
                    }

                }
                else if (_FirstPart.operation == Operation.INSERT)
                {
                    TextEditor.Document.Insert(_CurrentOffset, _FirstPart.text);
                }

                if (_FirstPart.operation == Operation.EQUAL || _FirstPart.operation == Operation.INSERT)
                {
                    _CurrentOffset += _FirstPart.text.Length;
                }
            }
        }

		/// <summary>
		/// Runs on a thread-pool thread. It sleeps in 100 ms steps until ANALYSE_TIMEOUT has passed
		/// since the last edit; every new edit moves LastChangeTime forward and extends the wait.
		/// The write-back is marshalled to the UI thread because the text document and view model
		/// belong to it. Clearing the task field afterwards lets the next edit start a new task.
		/// </summary>
		private void ChangeTracking()
		{
			while ((DateTime.Now - LastChangeTime).TotalMilliseconds < ANALYSE_TIMEOUT)
			{
				Thread.Sleep(100);
			}
			Dispatcher.Invoke(DispatcherPriority.Normal, new Action(CompileObservers));
			ChangeTrackingTask = null;
		}

		/// <summary>
		/// Runs on the UI thread through Dispatcher.Invoke and copies the editor text into
		/// CurrentSubProgram.
		/// </summary>
		private void CompileObservers()
		{
			MainViewModel.CurrentSubProgram = TextDocument.Text;
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
        #endregion

        public bool IsLiteView => false;

        public UserControl ViewControlContext
        {
            get { return null; }
        }
    }
}
