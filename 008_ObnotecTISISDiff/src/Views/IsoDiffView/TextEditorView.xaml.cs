/*
 * Code-behind for a view that hosts one AvalonEdit TextEditor per entry of MainEditor.Editors and
 * shows them side by side for comparison. Each editor's Loaded event binds it to the next iso
 * editor's document, adds background renderers and handlers, and the first load starts the diff
 * run. Caret moves, Ctrl+A and Shift-extended selections build ListLines, a shared list of 1-based
 * line numbers. ApplyMoveOnLine passes that list to MainEditor.Replace in one undo group. After
 * each change, the Background layer of every pane is redrawn and vertical scrolling is kept in
 * step across panes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Rendering;
using System.Collections.Generic;
using System.Reflection;
using Obnotec.TISISDiff.Diff.IsoDiff;
using Obnotec.TISISDiff.Diff.IsoDiff.Document;
using Obnotec.TISISDiff.Renderer;
using Obnotec.TISISDiff.Views.CanalsView;

namespace Obnotec.TISISDiff.Views.IsoDiffView
{
    /// <summary>
    /// Interaction logic for TextEditorView.xaml
    /// </summary>
    public partial class TextEditorView : UserControl
    {
        /// <summary>
        /// Set by the first editor to load, so only that one shows line numbers and starts as
        /// SelectedEditor; any Unloaded clears it.
        /// </summary>
        private bool m_IsInitialized;
        /// <summary>
        /// Index in MainEditor.Editors for the next Loaded event, so editors are matched to iso
        /// editors in load order; reset to 0 on Unloaded.
        /// </summary>
        private int m_IndexEditor;

        /// <summary>
        /// True while ApplyMoveOnLine runs; caret moves caused by replacements would otherwise
        /// clear m_ListLines while it is being enumerated, which throws InvalidOperationException.
        /// </summary>
        private bool m_TextReplaceInProgress;
        /// <summary>
        /// Selected line numbers (1-based); rebuilt on each caret move outside a replace and by
        /// Ctrl+A.
        /// </summary>
        private List<int> m_ListLines;
        /// <summary>
        /// Anchor line for Shift selections; updated only by caret moves made without Shift.
        /// </summary>
        private int m_LastLine;
        private TextEditor m_SelectedEditor;

        /// <summary>
        /// Registered under the name "MainEditor", which is the name bindings must use; both
        /// properties bind two-way by default.
        /// </summary>
        public static readonly DependencyProperty MainIsoEditorProperty = DependencyProperty.Register("MainEditor", typeof(MainIsoEditor), typeof(TextEditorView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(TextEditorView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #region Properties

        /// <summary>
        ///  Gets or sets a selected TextEditor
        /// </summary>
        public TextEditor SelectedEditor
        {
            get => m_SelectedEditor;
            set => m_SelectedEditor = value;
        }

        /// <summary>
        /// Null whenever DataContext is not a Canal.
        /// </summary>
        public Canal Canal => DataContext as Canal;

        public bool TextReplaceInProgress
        {
            get => m_TextReplaceInProgress;
            set => m_TextReplaceInProgress = value;
        }

        public List<int> ListLines
        {
            get => m_ListLines;
            set => m_ListLines = value;
        }

        private int LastLine
        {
            get => m_LastLine;
            set => m_LastLine = value;
        }

        /// <summary>
        /// Gets or sets the Main Iso Editor
        /// </summary>
        public MainIsoEditor MainEditor
        {
            get => (MainIsoEditor)GetValue(MainIsoEditorProperty);
            set => SetValue(MainIsoEditorProperty, value);
        }

        /// <summary>
        /// Gets or sets the Main view model
        /// </summary>
        public MainViewModel MainViewModel
        {
            get => (MainViewModel)GetValue(MainViewModelProperty);
            set => SetValue(MainViewModelProperty, value);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Patches a system color cache before building the XAML, so the templates loaded by
        /// InitializeComponent see the new value.
        /// </summary>
        public TextEditorView()
        {
            // Used to allow color sampling from one ISO file to the other
            var field = typeof(SystemColors).GetField("_systemColorsDictionary", BindingFlags.NonPublic | BindingFlags.Static);
            if (field != null)
            {
                // The field is static, so overwriting entry 14 with Transparent affects every
                // SystemColors user in the process; if the field is not found, nothing is changed.
                var sysColDict = (Color[])field.GetValue(typeof(SystemColors));
                sysColDict[14] = Colors.Transparent;
            }

            LastLine = 1;
            m_ListLines = new List<int> { 1 };                                                    
            m_IndexEditor = 0;
            
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Hides UIElement.InvalidateVisual; calls made from this class redraw the Background layer
        /// of every pane, not just the sender, so selection and diff highlights stay matched. Panes
        /// whose TextEditor is still null are skipped, and MainEditor must be set.
        /// </summary>
        private new void InvalidateVisual()
        {
            foreach (var editor in MainEditor.Editors)
            {
                if (editor.TextEditor != null)
                {
                    editor.TextEditor.TextArea.TextView.InvalidateLayer(KnownLayer.Background);
                }
            }

        }

        #region Other Method
         
        private void TextEditor_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            var textEditor = _Sender as TextEditor;
            // Looked up on Loaded because the ScrollViewer only exists once the editor's template
            // has been applied.
            var scrollViewer = Utilities.FindDescendant<ScrollViewer>(textEditor);

            if (MainEditor == null)
            {
                return;
            }
            // Chargement du programme correspondant
            var isoEditor = MainEditor.Editors[m_IndexEditor];
            // Incremented before the null check, so a null slot still uses up its index.
            m_IndexEditor++;

            if (isoEditor == null)
            {
                return;
            }
            // Null when no program has the same file name; it is passed to the read-only zone
            // renderer as is.
            var program = Canal.Programs.FirstOrDefault(e => e.FileName == isoEditor.FileName);

            // first load
            if (!m_IsInitialized)
            {
                // fisrt displayer index drives the show/hide
                isoEditor.ShowLinesNumber = true;
                SelectedEditor = textEditor;

                m_IsInitialized = true;
            }

            // Stored on the iso editor so ScrollViewerOnScrollChanged can scroll this pane when
            // another one moves.
            isoEditor.ScrollViewer = scrollViewer;
            textEditor.Document = isoEditor.Document;
            isoEditor.TextEditor = textEditor;

            // The renderer receives this view, whose ListLines holds the selected lines.
            textEditor.TextArea.TextView.BackgroundRenderers.Add(new HighlightCurrentLineBackgroundRenderer(this));

            textEditor.TextArea.TextView.BackgroundRenderers.Add(new HighlightBackgroundSegment(isoEditor));
            textEditor.TextArea.TextView.BackgroundRenderers.Add(new HighlightReadOnlyZoneBorderRenderer(textEditor, program));

            // handle change iso editor focus
            textEditor.GotFocus += EditorOnGotFocus;

            // Add handlers
            textEditor.TextArea.Caret.PositionChanged += CaretOnPositionChanged;
            scrollViewer.ScrollChanged += ScrollViewerOnScrollChanged;

            // Only the first editor to load finds this false, so Run executes once per load cycle,
            // after that first pane is wired.
            if (!MainEditor.DiffInitialized)
            {
                MainEditor.SelectedFontSize = 10.5;

                MainEditor.Run();
            }

            MainEditor.DiffInitialized = true;

            // init the editor
            isoEditor.IsInitialized = true;
        }

        /// <summary>
        /// Undoes the handlers added on Loaded and resets the load counters, so the next load
        /// starts again from Editors[0].
        /// </summary>
        private void TextEditor_OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            var textEditor = _Sender as TextEditor;

            if (textEditor != null)
            {
                textEditor.TextArea.Caret.PositionChanged -= CaretOnPositionChanged;
                textEditor.GotFocus -= EditorOnGotFocus;

                Utilities.FindDescendant<ScrollViewer>(textEditor).ScrollChanged -= ScrollViewerOnScrollChanged;
            }

            m_IsInitialized = false;
            m_IndexEditor = 0;
        }

        private void EditorOnGotFocus(object _Sender, RoutedEventArgs _RoutedEventArgs)
        {
            SelectedEditor = _Sender as TextEditor;
        }

        /// <summary>
        /// Reads the caret of SelectedEditor, not of the sender. With Shift held and LastLine 3, a
        /// caret at 7 selects 3 to 7 and a caret at 1 selects 1 to 3; an equal line selects only
        /// itself. Without Shift, only the caret line is kept.
        /// </summary>
        private void CaretOnPositionChanged(object _Sender, EventArgs _EventArgs)
        {
            if (TextReplaceInProgress)
            {
                return;
            }
            var currentLine = SelectedEditor.TextArea.Caret.Position.Line;
            
            m_ListLines.Clear();
            if (MainWindow.KeyShiftIsDown)
            {
                var firstIndex = currentLine;
                var lastIndex = currentLine;

                if (LastLine < currentLine)
                {
                    firstIndex = LastLine;
                    lastIndex = currentLine;
                }
                else if (LastLine > currentLine)
                {
                    firstIndex = currentLine;
                    lastIndex = LastLine;
                }

                for (var index = firstIndex; index <= lastIndex; index++)
                {
                    m_ListLines.Add(index);
                }
            }
            else
            {
                m_ListLines.Add(currentLine);
            }
            InvalidateVisual();

            // The anchor stays fixed while Shift is held, so repeated Shift moves keep extending
            // from the same line.
            if (!MainWindow.KeyShiftIsDown)
            {
                LastLine = SelectedEditor.TextArea.Caret.Position.Line;
            }
        }

        /// <summary>
        /// Copies the sender's vertical offset to every other pane so the compared files stay
        /// aligned line for line; horizontal offsets are not synced.
        /// </summary>
        private void ScrollViewerOnScrollChanged(object _Sender, ScrollChangedEventArgs _ScrollChangedEventArgs)
        {
            if (MainEditor != null)
            {
                var scrollViewer = _Sender as ScrollViewer;

                foreach (var isoEditor in MainEditor.Editors)
                {
                    // Don't scroll the editor who has raised the event
                    if (Equals(isoEditor.ScrollViewer, _Sender))
                    {
                        continue;
                    }

                    // Sync scrolls
                    if (scrollViewer != null)
                    {
                        isoEditor.ScrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the diff for the next difference after the caret line, honoring IsWithComment, then
        /// moves the caret there and scrolls to it; a null result leaves everything as it is.
        /// </summary>
        private void NextButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (SelectedEditor != null)
            {
                var currentLine = SelectedEditor.TextArea.Caret.Position.Line;
                var nextDiff = MainEditor.IsoDiff.GetNextDiff(currentLine, MainEditor.IsWithComment);
                if (nextDiff != null)
                {
                    SelectedEditor.TextArea.Caret.Position = new TextViewPosition(nextDiff.LineNumber, 0);

                    SelectedEditor.ScrollToLine(nextDiff.LineNumber);
                    InvalidateVisual();
                }
            }
        }

        /// <summary>
        /// Mirror of NextButton_OnClick that looks backwards through GetPreviousDiff.
        /// </summary>
        private void PreviousButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (SelectedEditor != null)
            {
                var currentLine = SelectedEditor.TextArea.Caret.Position.Line;

                var previousDiff = MainEditor.IsoDiff.GetPreviousDiff(currentLine, MainEditor.IsWithComment);
                if (previousDiff != null)
                {
                    SelectedEditor.TextArea.Caret.Position = new TextViewPosition(previousDiff.LineNumber, 0);

                    SelectedEditor.ScrollToLine(previousDiff.LineNumber);
                    InvalidateVisual();
                }
            }
        }

        /// <summary>
        /// Any text change can move diff and selection highlights, so all panes are redrawn.
        /// </summary>
        private void TextEditor_OnTextChanged(object _Sender, EventArgs _E)
        {
            InvalidateVisual();
        }


        #region Event Handler

        /// <summary>
        /// Routes Ctrl+Z and Ctrl+Y to the shared CommandManager, only when it allows them, so undo
        /// covers every pane.
        /// </summary>
        private void TextEditor_OnPreviewKeyDown(object _Sender, KeyEventArgs _E)
        {
            // Allow Undo with Ctrl-Z
            if (Keyboard.Modifiers == ModifierKeys.Control && _E.Key == Key.Z)
            {
                if (MainEditor.CommandManager.IsUndoEnable)
                {
                    MainEditor.CommandManager.Undo();
                    InvalidateVisual();
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _E.Key == Key.Y)
            {
                if (MainEditor.CommandManager.IsRedoEnable)
                {
                    MainEditor.CommandManager.Redo();
                    InvalidateVisual();
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _E.Key == Key.A)
            {
                m_ListLines.Clear();
                for (var i = 1; i <= SelectedEditor.LineCount; i++)
                {
                    m_ListLines.Add(i);
                }
                InvalidateVisual();
            }

            // default behaviour is to move the cursor which should rarely be used. And if it is, move it somewhere usefull
            _E.Handled = true;
        }

        #endregion
        
        /// <summary>
        /// Replace by applying a move on all elements in lines
        /// </summary>
        /// <param name="_HasLeftToRightMove">Sets if left to right or the contrary</param>
        private void ApplyMoveOnLine(bool _HasLeftToRightMove)
        {
            // Set first so caret events raised by Replace leave m_ListLines untouched during the
            // loop.
            TextReplaceInProgress = true;

            // Grouping makes one Undo revert all lines replaced here; an empty list still opens
            // and closes a group.
            MainEditor.CommandManager.BeginGroup();

            var hasUpdated = false;

            foreach (var line in m_ListLines)
            {
                MainEditor.Replace(line, _HasLeftToRightMove);
                hasUpdated = true;
            }

            // The diff count is recomputed only if at least one line was replaced.
            if (hasUpdated)
            {
                MainEditor.IsoDiff.UpdateNbDiff(MainEditor.IsWithComment);
            }

            MainEditor.CommandManager.EndGroup();

            TextReplaceInProgress = false;
            InvalidateVisual();
        }

        /// <summary>
        /// Occur when undo button is clicked
        /// </summary>
        /// <param name="_Sender">Event sender</param>
        /// <param name="_E">Event arguments</param>
        private void UndoButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Recomputes the diff count after undoing, since undone replacements change it.
            MainEditor.CommandManager.Undo();
            MainEditor.IsoDiff.UpdateNbDiff(MainEditor.IsWithComment);
        }

        /// <summary>
        /// Occur when redo button is clicked
        /// </summary>
        /// <param name="_Sender">Event sender</param>
        /// <param name="_E">Event arguments</param>
        private void RedoButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainEditor.CommandManager.Redo();
            MainEditor.IsoDiff.UpdateNbDiff(MainEditor.IsWithComment);
        }

        /// <summary>
        /// Enables the left-to-right replace. The target is the second iso editor of
        /// Canal.TabIsoCompare, and the focused editor's caret line number is used as a line of
        /// that target. For example, if that line starts at offset 120 and a read-only zone spans
        /// 100 to 150, the command is disabled; both ends count as inside.
        /// </summary>
        private void ReplaceLeftToRightOnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            if (Canal == null || SelectedEditor == null)
            {
                _E.CanExecute = false;
                return;
            }

            var isoEditor2 = Canal.TabIsoCompare.MainEditor.Editors.ElementAt(1);

            // get position of caret in editor with focus
            var offsetPosition = isoEditor2.Document.GetLineByNumber(SelectedEditor.TextArea.Caret.Line).Offset;
            var program = Canal.Programs.FirstOrDefault(e => e.FileName == isoEditor2.FileName);

            // disable if there's a zone that contains the caret position in the isoEditor2 that equals selectedEditor
            _E.CanExecute = Canal.TabIsoCompare.MainEditor.IsoDiff.IsDiff && program != null && !program.ReadOnlyZones.Any(_Zone => _Zone.TextZones.Any(_Zone1 => offsetPosition >= _Zone1.AnchorSegment.Offset && offsetPosition <= _Zone1.AnchorSegment.EndOffset));
        }

        private void ReplaceLeftToRightOnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // true moves lines from the left pane to the right.
            ApplyMoveOnLine(true);
        }

        /// <summary>
        /// Mirror of ReplaceLeftToRightOnCanExecute; the target is the first iso editor, since
        /// lines move from right to left.
        /// </summary>
        private void ReplaceRightToLeftOnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            if (Canal == null || SelectedEditor == null)
            {
                _E.CanExecute = false;
                return;
            }

            var isoEditor1 = Canal.TabIsoCompare.MainEditor.Editors.ElementAt(0);

            // get position of caret in editor with focus
            var offsetPosition = isoEditor1.Document.GetLineByNumber(SelectedEditor.TextArea.Caret.Line).Offset;
            var program = Canal.Programs.FirstOrDefault(e => e.FileName == isoEditor1.FileName);

            // disable if there's a zone that contains the caret position in the isoEditor1 that equals selectedEditor
            _E.CanExecute = Canal.TabIsoCompare.MainEditor.IsoDiff.IsDiff && program != null && !program.ReadOnlyZones.Any(_Zone => _Zone.TextZones.Any(_Zone1 => offsetPosition >= _Zone1.AnchorSegment.Offset && offsetPosition <= _Zone1.AnchorSegment.EndOffset));
        }

        private void ReplaceRightToLeftOnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // false moves lines from the right pane to the left.
            ApplyMoveOnLine(false);
        }

        #endregion
    }
}
