using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Commands;
using ISOTextEditor.Data;
using ISOTextEditor.Errors;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.CommandManager;

namespace ISOTextEditor
{
    /// <summary>
    /// The names the rest of the editor (and 027) reads a channel editor by, joined to the members
    /// ProgramEditor declares (the callers' name on the left, the declared member it stands for in
    /// the summary), and the members that are written nowhere else, from their callers.
    /// </summary>
    public partial class ProgramEditor
    {
        #region Names of the text editor and its document

        /// <summary>The declared TextEditor.</summary>
        public TextEditor AvalonEditor { get => TextEditor; set => TextEditor = value; }

        /// <summary>The declared TextEditor.</summary>
        public TextEditor ActiveTextEditor => TextEditor;

        /// <summary>The declared TextEditor.</summary>
        public TextEditor TextEditorBlock => TextEditor;

        /// <summary>The declared TextEditor.</summary>
        public TextEditor TextEditorControl => TextEditor;

        /// <summary>The declared TextEditor.</summary>
        public TextEditor MasterEditor => TextEditor;

        /// <summary>The declared TextEditor.</summary>
        public TextEditor Editor => TextEditor;

        /// <summary>The declared TextEditor.</summary>
        public TextEditor SelectedEditor => TextEditor;

        /// <summary>The declared TextEditor.</summary>
        public TextEditor ISOProgramTextEditor => TextEditor;

        /// <summary>The declared TextEditor.</summary>
        public TextEditor PartTextEditor => TextEditor;

        /// <summary>The declared TextEditor.</summary>
        public TextEditor WorkingFeedTextEditor => TextEditor;

        /// <summary>The declared TextEditor.</summary>
        public TextEditor StringContent => TextEditor;

        /// <summary>Text area of the declared TextEditor.</summary>
        public TextArea TextArea => TextEditor?.TextArea;

        /// <summary>Caret of the declared TextEditor, as its nullable line.</summary>
        public ActiveCaret ActiveTextAreaCaret => TextEditor == null ? null : new ActiveCaret(TextEditor.TextArea.Caret);

        /// <summary>The declared Document.</summary>
        public TextDocument TextDocument => Document;

        /// <summary>The declared Document.</summary>
        public TextDocument WorkingFeedDocument => Document;

        /// <summary>Whether the keyboard focus is in the editor of this channel.</summary>
        public bool IsKeyboardFocusWithin => TextEditor != null && TextEditor.IsKeyboardFocusWithin;

        /// <summary>Modified flag of the text editor.</summary>
        public bool IsModified
        {
            get => TextEditor != null && TextEditor.IsModified;
            set
            {
                if (TextEditor != null)
                    TextEditor.IsModified = value;
                OnPropertyChanged();
            }
        }

        private bool m_IsReadOnly;

        /// <summary>Read-only state of the channel; it is given to the text editor when there is one.</summary>
        public bool IsReadOnly
        {
            get => m_IsReadOnly;
            set
            {
                m_IsReadOnly = value;
                if (TextEditor != null)
                    TextEditor.IsReadOnly = value;
                OnPropertyChanged();
            }
        }

        private bool m_ShowLineNumbers;

        /// <summary>Line numbers shown; given to the text editor when there is one.</summary>
        public bool ShowLineNumbers
        {
            get => m_ShowLineNumbers;
            set
            {
                m_ShowLineNumbers = value;
                if (TextEditor != null)
                    TextEditor.ShowLineNumbers = value;
                OnPropertyChanged(PropertyShowLineNumbers);
            }
        }

        /// <summary>Layout update of the text editor.</summary>
        public void UpdateLayout()
        {
            TextEditor?.UpdateLayout();
        }

        /// <summary>Element the text editor is placed in.</summary>
        public DependencyObject Parent => TextEditor?.Parent;

        public ScrollViewer MyScrollViewer { get => ScrollViewer; set => ScrollViewer = value; }

        public ScrollBar MyHorizontalScrollBar { get; set; }

        /// <summary>The text editor this channel editor was loaded in.</summary>
        public TextEditor MyParentEditor { get; set; }

        /// <summary>Window the editors are shown in.</summary>
        public Window MainWindow { get; set; }

        #endregion

        #region Names of the channel

        /// <summary>The declared ProgramChannel.</summary>
        public ProgramChannel Program
        {
            get => ProgramChannel;
            set
            {
                ProgramChannel = value;
                OnPropertyChanged(PropertyProgram);
            }
        }

        /// <summary>The declared ProgramChannel.</summary>
        public ProgramChannel ProgramData => ProgramChannel;

        /// <summary>The declared ProgramChannel.</summary>
        public ProgramChannel ProgramDataHolder => ProgramChannel;

        /// <summary>The declared ProgramChannel (its Number is the path).</summary>
        public ProgramChannel Path => ProgramChannel;

        /// <summary>The declared ProgramChannel (its Index is the editor's place).</summary>
        public ProgramChannel Channel => ProgramChannel;

        /// <summary>Channel (path) number, as text.</summary>
        public string ChannelName => ProgramChannel?.Path.ToString();

        /// <summary>The declared IsoProgramEditor.</summary>
        public ISOProgramEditor ParentControl { get => IsoProgramEditor; set => IsoProgramEditor = value; }

        /// <summary>The declared IsoProgramEditor.</summary>
        public ISOProgramEditor Tool { get => IsoProgramEditor; set => IsoProgramEditor = value; }

        public const string PropertyProgram = nameof(Program);
        public const string PropertyShowLineNumbers = nameof(ShowLineNumbers);
        public const string PropertyStockManagerProgram = "StockManagerProgram";

        /// <summary>ISO text of the channel as last stored in it.</summary>
        public string ISOContent
        {
            get => ProgramChannel?.ISOCode;
            set => ProgramChannel?.SetISOCode(value);
        }

        /// <summary>Text of the document when it was loaded or last saved.</summary>
        public string OriginalText { get; set; }

        /// <summary>Line separator of the ISO text.</summary>
        public static string ISONewLineString => "\n";

        /// <summary>Editors shown by default.</summary>
        public static bool DefaultIsEditorVisible => true;

        #endregion

        #region Names of the editor's state

        /// <summary>The declared IsEditorVisible.</summary>
        public bool Visible { get => IsEditorVisible; set => IsEditorVisible = value; }

        /// <summary>The declared IsEditorVisible.</summary>
        public bool IsVisible => IsEditorVisible;

        /// <summary>The declared IsSelected.</summary>
        public bool Selected => IsSelected;

        /// <summary>The declared IsSelected.</summary>
        public bool IsActiveTextEditor => IsSelected;

        /// <summary>The declared IsPathActive.</summary>
        public bool IsActive => IsPathActive;

        /// <summary>The declared IsCollapsed.</summary>
        public bool CollapsePrograms { get => IsCollapsed; set => IsCollapsed = value; }

        /// <summary>The declared Errors.</summary>
        public ObservableCollection<ErrorBase> ErrorsControl => Errors;

        /// <summary>The declared Errors.</summary>
        public ObservableCollection<ErrorBase> SynchroErrors => Errors;

        /// <summary>The declared Warnings.</summary>
        public ObservableCollection<ErrorBase> SynchroWarnings => Warnings;

        /// <summary>The declared IsoAnalyzerResult.</summary>
        public IsoAnalyzerResult Result
        {
            get => IsoAnalyzerResult;
            set => IsoAnalyzerResult = value;
        }

        /// <summary>The declared IsoAnalyzerResult.</summary>
        public IsoAnalyzerResult LastResult => IsoAnalyzerResult;

        /// <summary>The declared IsoAnalyzerResult.</summary>
        public IsoAnalyzerResult AnalyzerResult => IsoAnalyzerResult;

        /// <summary>The declared IsoAnalyzerResult.</summary>
        public IsoAnalyzerResult ParsedISOProgram => IsoAnalyzerResult;

        /// <summary>The declared RestartPoint.</summary>
        public RestartPoint RestartLine => RestartPoint;

        private RestartPoint m_RestartPointAnchor { get => RestartPoint; set => RestartPoint = value; }

        /// <summary>Restart points are created enabled.</summary>
        public bool IsRestartPointEnabled { get; set; }

        /// <summary>The declared RemoveRestartPoint.</summary>
        public void ClearRestartPoint()
        {
            RemoveRestartPoint();
        }

        /// <summary>The sections folded in the text view of the editor (the declared CollapsedLineSections without one).</summary>
        public List<CollapsedLineSection> CollapsedSections => TextEditor?.TextArea.TextView.CollapsedSections ?? CollapsedLineSections;

        /// <summary>The declared SynchronizedSteps.</summary>
        public ObservableCollection<SynchronizedStep> Steps => SynchronizedSteps;

        /// <summary>The declared LineTimes.</summary>
        public Dictionary<int, LineTime> LinesTime => LineTimes;

        private Dictionary<LineTime, int> m_LineClocks;

        /// <summary>The declared Breakpoints.</summary>
        public ObservableCollection<Tuple<int, bool>> BreakPointsLines => Breakpoints;

        /// <summary>The declared TextZoneGroups.</summary>
        public ObservableTrackableCollection<TextZoneGroup> TextZoneGroupMemberCollection => TextZoneGroups;

        /// <summary>The declared TextZoneGroups.</summary>
        private ObservableTrackableCollection<TextZoneGroup> TextZoneGroupCol => TextZoneGroups;

        /// <summary>Zone groups of the document.</summary>
        public IList<TextZoneGroup> GetZoneGroupsInDocument()
        {
            return TextZoneGroups.ToList();
        }

        /// <summary>Zone groups given to the editor, whose text and sections are to be refreshed.</summary>
        public IList<TextZoneGroup> PendingZoneGroups { get; set; }

        private List<TextZoneGroup> m_AddedTextZoneGroups;

        /// <summary>Raised when zone groups are to be removed or were given back.</summary>
        public event EventHandler<IList<TextZoneGroup>> ReadOnlyZones_Requested;

        /// <summary>Rebuilds the read-only sections after the zone groups changed.</summary>
        private void ReadOnlyZones_Changed(ProgramEditor _Sender)
        {
            if (TextEditor != null)
                UpdateReadOnlySections();
        }

        /// <summary>Gives the zone groups just added or removed the colour of the channel, and the
        /// zones of added groups the document they lie in.</summary>
        private void ApplyTextZoneGroupColors()
        {
            if (m_AddedTextZoneGroups == null)
                return;
            foreach (TextZoneGroup lGroup in m_AddedTextZoneGroups)
            {
                if (ProgramChannel?.UIColor != null)
                    lGroup.Color = ProgramChannel.UIColor.Value;
                foreach (TextZone lZone in lGroup.TextZones)
                    lZone.Document = Document;
            }
            TextEditor?.TextArea.TextView.InvalidateLayer(KnownLayer.Background);
        }

        /// <summary>The analyzer result, which the text colouring follows.</summary>
        public IsoAnalyzerResult TextColorizer => IsoAnalyzerResult;

        #endregion

        #region Line lists of the synchronization

        /// <summary>The declared SynchroLines (0-based).</summary>
        public List<int> SynchronizedLines => SynchroLines;

        /// <summary>The declared SynchroLines (0-based).</summary>
        public List<int> SyncLines => SynchroLines;

        /// <summary>The declared SynchroLines (0-based).</summary>
        public List<int> ListeningSynchroPoint => SynchroLines;

        /// <summary>The declared AddedEmptyLines (0-based): lines added, with nothing but blank text around.</summary>
        public List<int> AddedLines => AddedEmptyLines;

        /// <summary>The declared AddedEmptyLines.</summary>
        public List<int> SynchronizedZones => AddedEmptyLines;

        /// <summary>The declared AddedEmptyLinesWithCodeBetween (0-based): blank lines between codes.</summary>
        public List<int> EmptyLines => AddedEmptyLinesWithCodeBetween;

        /// <summary>The declared AddedEmptyLinesWithCodeBetween.</summary>
        public List<int> SynchronizedZonesLast => AddedEmptyLinesWithCodeBetween;

        /// <summary>The declared SwitchLines: the blocks between start and end synchronizations.</summary>
        public List<SwitchZone> SynchronizedBlocks => SwitchLines;

        /// <summary>The declared SwitchLines.</summary>
        public List<SwitchZone> SynchroZones => SwitchLines;

        /// <summary>The declared SwitchLines.</summary>
        public List<SwitchZone> SwitchZones => SwitchLines;

        /// <summary>The declared HighlightGanttReticleLines.</summary>
        public List<int> GanttLinesSynchroPoint => HighlightGanttReticleLines;

        /// <summary>The declared HighlightGanttReticleLines.</summary>
        public List<int> Lines => HighlightGanttReticleLines;

        /// <summary>Lines (0-based) whose code is followed across the channels.</summary>
        public List<int> TrackingLines { get; } = new List<int>();

        public List<int> TrackingIdentifiers { get; } = new List<int>();

        public List<int> ProbingLines { get; } = new List<int>();

        public List<int> SyncChains { get; } = new List<int>();

        public List<int> ProbingChains { get; } = new List<int>();

        /// <summary>Lines (0-based) where a spindle is switched on.</summary>
        public List<int> SpindleOnLines { get; } = new List<int>();

        /// <summary>Lines (0-based) that cut.</summary>
        public List<int> CuttingLines { get; } = new List<int>();

        /// <summary>Lines (0-based) running in the energy optimisation (in and out of the NC).</summary>
        public List<int> InNCEnergyOptimalLines { get; } = new List<int>();

        public List<int> OutNCEnergyOptimalLines { get; } = new List<int>();

        public List<CodeLine> EnergyOptimalNCLines { get; set; }

        public List<CodeLine> EnergyOptimalCCLines { get; set; }

        /// <summary>Lines (1-based) of the other channels running at the time of the caret line.</summary>
        public List<int> MarkedLines { get; } = new List<int>();

        #endregion

        #region Caret and scrolling

        private int m_LastInterrogatedCaretOffset;

        /// <summary>Line of the caret (1-based).</summary>
        public int CurrentLineIndex => TextEditor != null ? TextEditor.TextArea.Caret.Line : 1;

        /// <summary>Line of the caret (1-based).</summary>
        public int LineNumber => CurrentLineIndex;

        /// <summary>The channel has line numbers.</summary>
        public bool HasLineNumber => ShowLineNumbers;

        /// <summary>Line (1-based) of the vertical scroll position: the first line in view.</summary>
        public int VerticalScrollBarOffset
        {
            get
            {
                if (TextEditor == null || Document == null)
                    return 1;
                VisualLine lLine = TextEditor.TextArea.TextView.GetVisualLineFromVisualTop(TextEditor.VerticalOffset);
                return lLine != null ? lLine.FirstDocumentLine.LineNumber : Math.Min(Document.LineCount, 1);
            }
        }

        /// <summary>Moves the caret to the line and brings it into view.</summary>
        public void GoToLine(int _Line)
        {
            if (TextEditor == null || Document == null)
                return;
            int lLine = Math.Max(1, Math.Min(Document.LineCount, _Line));
            TextEditor.TextArea.Caret.Line = lLine;
            TextEditor.ScrollToLine(lLine);
        }

        /// <summary>Scrolls to the line and puts the caret on it.</summary>
        public void ScrollToAndSetPointer(int _Line)
        {
            GoToLine(_Line);
        }

        /// <summary>Caret line (1-based) of the editor.</summary>
        private int GetCurrentLine()
        {
            return CurrentLineIndex;
        }

        /// <summary>Line (1-based) of the start of the operation holding the line.</summary>
        private int GetOperation(int _Line)
        {
            if (ProgramChannel == null || Document == null || _Line < 1 || _Line > Document.LineCount)
                return _Line;
            int lOffset = Document.GetLineByNumber(_Line).Offset;
            Operation lOperation = ProgramChannel.Operations.FirstOrDefault(o => o.StartOffset <= lOffset && lOffset <= o.EndOffset);
            if (lOperation == null || lOperation.StartOffset > Document.TextLength)
                return _Line;
            return Document.GetLineByOffset(lOperation.StartOffset).LineNumber;
        }

        #endregion

        #region Other members called on the channel editor

        /// <summary>Sequence of actions selected in the Gantt view, whose lines stay unfolded.</summary>
        public ActionSequence SelectedSequenceRoot { get; set; }

        /// <summary>The channel is a program called by another one (shown greyed).</summary>
        public bool IsEmbeddedProgram { get; set; }

        /// <summary>The channel is the program file header (no operation is added to it).</summary>
        public bool ISProgramFileHeader { get; set; }

        /// <summary>Kind of view the editor is in.</summary>
        public EnumTabType TabType { get; set; }

        public enum EnumTabType
        {
            ByteCodeView,
            PostProcessingView
        }

        /// <summary>Raised after the background of the editor is drawn.</summary>
        public EventHandler OnBackgroundRendered;

        /// <summary>The synchronizer of the editors of the program, for this channel.</summary>
        public ChannelSynchronizations Synchronizer => new ChannelSynchronizations(this);

        /// <summary>Puts the document into the text editor and marks the editor initialized.</summary>
        public void Initialize()
        {
            if (TextEditor != null && Document != null && TextEditor.Document != Document)
                TextEditor.Document = Document;
            IsInitialized = true;
        }

        /// <summary>Default caret brush; the caret takes it back when the path is no longer active.</summary>
        private void UpdateDefaultCaretColor()
        {
            if (m_TextEditor == null)
                return;
            if (m_DefaultCaretBrush == null)
                m_DefaultCaretBrush = m_TextEditor.TextArea.Caret.CaretBrush;
            m_TextEditor.TextArea.Caret.CaretBrush = m_DefaultCaretBrush;
        }

        /// <summary>Notifies a property change (the declared OnPropertyChanged).</summary>
        protected void NotifyPropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>Suspends the undo recording of the channel while the returned helper lives.</summary>
        private TemporarySuspendHelper SuspendUpdateCounter()
        {
            return new TemporarySuspendHelper(ProgramChannel.CommandManager);
        }

        /// <summary>Undo recording of the channel.</summary>
        private CommandManager undoManager => ProgramChannel?.CommandManager;

        /// <summary>Synchronization settings of the program the editor belongs to.</summary>
        private ISOProgramEditor isoAnalyzer => IsoProgramEditor;

        /// <summary>Replaces the text of the document with the new text, by the least changes.</summary>
        public void ReplaceText(string _NewText, bool _GroupOperations)
        {
            UpdateText(_NewText, _GroupOperations);
        }

        /// <summary>Replaces the text of the document (undo and redo of an ISOTextEditorCommand).</summary>
        public void UpdateBlock(string _Text, bool _IsRedo)
        {
            if (Document == null)
                return;
            using (ProgramChannel?.CommandManager != null ? new TemporarySuspendHelper(ProgramChannel.CommandManager) : null)
            {
                Document.Text = _Text ?? string.Empty;
            }
        }

        /// <summary>Clears the selection before the text is replaced, so no stale selection is kept.</summary>
        public void PrelignLine()
        {
            TextEditor?.TextArea.ClearSelection();
        }

        /// <summary>Takes the read-only sections off the text area before the text is replaced.</summary>
        public void ReleaseTextZonesFromDocument()
        {
            if (TextArea != null && IsEditable)
                TextArea.ReadOnlySectionProvider = new ReadOnlyZoneProvider();
        }

        /// <summary>Redraws the background without the read-only zones' marks.</summary>
        public void RemoveReadOnlyFromTextAreaBackground()
        {
            TextEditor?.TextArea.TextView.InvalidateLayer(KnownLayer.Background);
        }

        /// <summary>Puts the read-only sections of the zones back on the text area.</summary>
        public void ApplyReadOnlyZoneOnTextArea()
        {
            if (TextEditor != null && Document != null)
                UpdateReadOnlySections();
        }

        /// <summary>Reloads the zone groups after an undo or redo, once the document update ended.</summary>
        public void ASyncReloadZonesForUndoableCommandsExcuted(IList<TextZoneGroup> _TextZoneGroups)
        {
            if (TextEditor == null)
                return;
            TextEditor.Dispatcher.BeginInvoke(new Action(() =>
            {
                PendingZoneGroups = _TextZoneGroups;
                UpdateReadOnlySectionsBackground(_TextZoneGroups);
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>The states (offsets) of the zones of the editable groups.</summary>
        public IList<TextZoneState> GetTextZonesState()
        {
            return GetTextZoneStates();
        }

        /// <summary>Puts the zones of the zone's group back as editable and refreshes them.</summary>
        public void SetTextZonesState(TextZone _TextZone)
        {
            if (_TextZone?.ZoneGroup != null)
                RefreshZoneGroup(_TextZone.ZoneGroup);
        }

        /// <summary>Zone holding the line (1-based), if any.</summary>
        public TextZone GetTextZoneInLine(int _Line)
        {
            return TextZoneGroups.SelectMany(g => g.TextZones).FirstOrDefault(z => z.AnchorSegment != null
                && Document.GetLineByOffset(z.AnchorSegment.Offset).LineNumber <= _Line
                && Document.GetLineByOffset(z.AnchorSegment.EndOffset).LineNumber >= _Line);
        }

        /// <summary>Zone under the caret.</summary>
        public TextZone CurrentTextZone => Document == null || TextEditor == null ? null : GetReadOnlyZoneOnOffset(TextEditor.CaretOffset);

        /// <summary>Zone under the caret.</summary>
        public TextZone TextZone => CurrentTextZone;

        /// <summary>Refreshes the read-only sections of a zone group.</summary>
        public void RefreshZoneGroup(TextZoneGroup _TextZoneGroup)
        {
            PendingZoneGroups = new List<TextZoneGroup> { _TextZoneGroup };
            UpdateReadOnlySections();
        }

        /// <summary>The offset lies in the zone (bounds included).</summary>
        private bool IsOffsetInTextZone(TextZone _TextZone, int _Offset)
        {
            return _TextZone.AnchorSegment != null && _TextZone.AnchorSegment.Offset <= _Offset && _Offset <= _TextZone.AnchorSegment.EndOffset;
        }

        /// <summary>Tells the listeners that the zone's text changed (it got new, non-blank text).</summary>
        private void NotifyTextZoneContentChange(TextZone _TextZone)
        {
            OnPropertyChanged(nameof(TextZoneGroups));
        }

        /// <summary>Unlocks every zone of the operation (the zones of the groups with that id).</summary>
        public void UnlockOperation(int _OperationId)
        {
            foreach (TextZone lZone in TextZoneGroups.SelectMany(g => g.TextZones).Where(z => z.Operation != null && z.Operation.Id == _OperationId).ToList())
                UnlockZone(lZone);
        }

        /// <summary>Makes the zone editable and takes it out of the read-only sections.</summary>
        public void UnlockZone(TextZone _TextZone)
        {
            if (_TextZone == null)
                return;
            _TextZone.IsReadOnly = false;
            if (TextEditor != null)
                UpdateReadOnlySections();
        }

        /// <summary>Moves the zone of a moved operation to its new place.</summary>
        private void UpdateReadonlyZone(TextZone _TextZone, int _NewOffset, int _NewLength, int _OldStartOffset, int _OldEndOffset)
        {
            MoveReadOnlyZone(_TextZone, _NewOffset, _NewLength, _OldStartOffset, _OldEndOffset);
        }

        /// <summary>Removes the operation's text from the document.</summary>
        private void RemoveOperation(Operation _Operation)
        {
            DeleteOperationInternal(_Operation);
        }

        /// <summary>Writes the operation's text at the offset; returns the offset after it.</summary>
        private int WriteOperation(Operation _Operation, int _Offset)
        {
            int lOffset = InsertOperationInternal(_Operation, _Offset);
            return lOffset + (_Operation.GetISOCode() ?? string.Empty).Length;
        }

        /// <summary>Writes the operation's text before, after or in place of the reference; returns the offset after it.</summary>
        private int WriteOperation(Operation _Operation, Operation _ReferenceOperation, EnumOperationPlacement _Placement)
        {
            if (_Placement == EnumOperationPlacement.Replace)
            {
                int lOffset = _ReferenceOperation.Offset;
                RemoveOperation(_ReferenceOperation);
                return WriteOperation(_Operation, lOffset);
            }
            int lStart = InsertOperationInternal(_Operation, _ReferenceOperation, _Placement);
            return lStart + (_Operation.GetISOCode() ?? string.Empty).Length;
        }

        /// <summary>Removes the length from the offset in the editor's document (what is left of a line).</summary>
        private static void ReplaceTextInLine(ProgramEditor _Editor, int _Offset, int _Length)
        {
            _Editor.Document.Remove(_Offset, Math.Min(_Length, _Editor.Document.TextLength - _Offset));
        }

        /// <summary>Lines (numbers) of the zones that close an operation; the first and last lines of a zone are not to be edited.</summary>
        private List<int> ZonesOffset => TextZoneGroups.SelectMany(g => g.TextZones).Where(z => z.AnchorSegment != null && Document != null)
            .Select(z => Document.GetLineByOffset(z.AnchorSegment.EndOffset).LineNumber).ToList();

        /// <summary>Number of lines at the start and end of a zone that may not be edited; the product's value is not in the source.</summary>
        private static int NbLineFirstAndEndForbidden => throw new NotSupportedException("NbLineFirstAndEndForbidden: the product's constant is not in the source.");

        #endregion

        #region Editors of a program

        /// <summary>Editors of each program of the part files, shared by the editors.</summary>
        public static Dictionary<Program, ObservableCollection<ProgramEditor>> ProgramEditorsDictionary { get; } = new Dictionary<Program, ObservableCollection<ProgramEditor>>();

        /// <summary>One editor for each channel of the program that is shown, with a text editor on the channel's text.</summary>
        public static ObservableCollection<ProgramEditor> CreateProgramEditors(Program _Program, ISOProgramEditor _Control)
        {
            return ISOProgramEditor.CreateProgramEditors(_Program, _Control);
        }

        #endregion

        /// <summary>The caret line of an editor, as the renderers read it (null: no line).</summary>
        public class ActiveCaret
        {
            private readonly Caret m_Caret;

            public ActiveCaret(Caret _Caret)
            {
                m_Caret = _Caret;
            }

            public int? Line => m_Caret?.Line;
        }

        /// <summary>The synchronizations of one channel, as the renumbering reads them.</summary>
        public class ChannelSynchronizations
        {
            private readonly ProgramEditor m_Editor;

            public ChannelSynchronizations(ProgramEditor _Editor)
            {
                m_Editor = _Editor;
            }

            /// <summary>Synchronizations found in the channel by the last synchronization.</summary>
            public List<SynchronizationBase> m_SynchronizationCodeList => m_Editor.Synchronizations ?? new List<SynchronizationBase>();

            /// <summary>Synchronizations of the channel linked with another code of the same channel
            /// (a state in which the codes cannot be renumbered).</summary>
            public List<SynchronizationBase> GetLinkedSynchronizations()
            {
                return m_SynchronizationCodeList.Where(s => s.LinkedSynchronizations != null
                    && s.LinkedSynchronizations.Any(l => l != s && l.Channel == s.Channel)).ToList();
            }
        }
    }
}

namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        /// <summary>Main panel of the control holding the editor.</summary>
        private System.Windows.Controls.Grid ProgramGrid => IsoProgramEditor?.ProgramGrid;
    }
}
