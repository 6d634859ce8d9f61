using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Commands;
using ISOTextEditor.Data;
using ISOTextEditor.Renderers;
using ISOTextEditor.Settings;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.CommandManager;

// Members of this part's smaller classes that their callers name and the classes lack, joined to
// the declared members where there are ones (told in the summaries).

namespace ISOTextEditor.Data
{
    public partial class IsoAnalyzerResult
    {
        /// <summary>The declared Errors.</summary>
        public List<ISOAnalyzerException> Exceptions { get => Errors; set => Errors = value; }

        /// <summary>The declared Errors.</summary>
        public List<ISOAnalyzerException> Results => Errors;

        /// <summary>The declared Errors.</summary>
        public List<ISOAnalyzerException> ISOErrors => Errors;

        /// <summary>The declared Warnings.</summary>
        public List<ISOAnalyzerException> ISOWarnings => Warnings;

        /// <summary>The actions of each block (the declared ActionBlocks).</summary>
        public IEnumerable<IList<MachineAction>> OutputBlocks => ActionBlocks.Where(b => b.MachineActions != null).Select(b => b.MachineActions);

        /// <summary>The post-processor lines of every synchro step (the declared ISOSynchroSteps).</summary>
        public IEnumerable<PostProcessorData> PostProcesorLinesInProgram => ISOSynchroSteps.Where(s => s.PostProcessorDatas != null).SelectMany(s => s.PostProcessorDatas);

        /// <summary>Offset of the start of the block of the function that made the action (0: none).</summary>
        public int GetActionNumberLine(MachineAction _Action)
        {
            return _Action?.Function?.Block?.StartOffset ?? 0;
        }
    }

    public partial class OperationEventArgs
    {
        public static explicit operator OperationEventArgs(Operation _Operation)
        {
            return new OperationEventArgs(_Operation);
        }
    }

    public partial class TextZone
    {
        /// <summary>The zone was stored with the program (not made in this editing session).</summary>
        public bool IsSaved { get; set; }

        /// <summary>The zone was made read-only by the user (not by the CAM).</summary>
        public bool IsUserReadOnly => IsReadOnly && !IsCAMEditable;
    }

    public partial class TextZoneGroup
    {
        /// <summary>The group was stored with the program (not made in this editing session).</summary>
        public bool IsSaved { get; set; }
    }

    /// <summary>Operation of a zone; it equals the operation of the program it stands for.</summary>
    public partial class TextZoneOperation
    {
        public Operation Operation { get; set; }

        public static bool operator ==(TextZoneOperation _ZoneOperation, Operation _Operation)
        {
            return (object)_ZoneOperation != null && _ZoneOperation.Operation == _Operation;
        }

        public static bool operator !=(TextZoneOperation _ZoneOperation, Operation _Operation)
        {
            return !(_ZoneOperation == _Operation);
        }

        public override bool Equals(object _Other)
        {
            return ReferenceEquals(this, _Other) || (_Other is Operation lOperation && Operation == lOperation);
        }

        public override int GetHashCode()
        {
            return Operation?.GetHashCode() ?? Id;
        }
    }

    /// <summary>A read-only zone as the complex-operation commands read it.</summary>
    public class ISOProgramEditorReadOnlyZone
    {
        private readonly TextZone m_TextZone;

        public ISOProgramEditorReadOnlyZone(TextZone _TextZone)
        {
            m_TextZone = _TextZone;
        }

        /// <summary>The zone was made read-only by the user.</summary>
        public bool IsUserReadOnly => m_TextZone != null && m_TextZone.IsUserReadOnly;
    }

    /// <summary>A sequence of action blocks (selected in the Gantt view).</summary>
    public class ActionSequence
    {
        public List<ActionBlock> Children { get; } = new List<ActionBlock>();
    }

    /// <summary>
    /// The zone groups of an editor; while not read-only, their read-only sections are off the text
    /// area, so the program's code can move the operations they hold.
    /// </summary>
    public class ZoneGroupBlocks : IEnumerable<TextZoneGroup>
    {
        private readonly ProgramEditor m_Editor;

        public ZoneGroupBlocks(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        public bool IsReadOnly
        {
            get => m_Editor.TextArea == null || !(m_Editor.TextArea.ReadOnlySectionProvider is ReadOnlyZoneProvider lProvider) || lProvider.Segments.Count > 0;
            set
            {
                if (m_Editor.TextArea == null)
                    return;
                if (value)
                    m_Editor.UpdateReadOnlySections();
                else
                    m_Editor.TextArea.ReadOnlySectionProvider = new ReadOnlyZoneProvider();
            }
        }

        public IEnumerator<TextZoneGroup> GetEnumerator()
        {
            return m_Editor.TextZoneGroups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace ISOTextEditor
{
    /// <summary>The read-only sections of the zones (the part's own segment provider, on TextSegments).</summary>
    public class ReadOnlyZoneProvider : ReadOnlySections.TextSegmentReadOnlySectionProvider<TextSegment>
    {
        public ReadOnlyZoneProvider() : base(new TextSegmentCollection<TextSegment>(), null)
        {
        }

        public ReadOnlyZoneProvider(TextSegmentCollection<TextSegment> _Segments, TextDocument _Document) : base(_Segments, _Document)
        {
        }
    }

    /// <summary>An undo step of a change of the document text, with the zones' states when given.</summary>
    public class DocumentUndoOperation : CommandBase
    {
        private readonly ISOTextEditorCommand m_Command;

        public DocumentUndoOperation(ProgramEditor _Editor, string _OldText, string _NewText)
        {
            m_Command = new ISOTextEditorCommand(_Editor, _OldText, _NewText);
        }

        public DocumentUndoOperation(ProgramEditor _Editor, string _OldText, string _NewText, IList<TextZoneState> _OldStates, IList<TextZoneState> _NewStates)
        {
            m_Command = new ISOTextEditorReadOnlyZoneCommand(_Editor, _OldText, _NewText, _OldStates, _NewStates);
        }

        public override void Undo()
        {
            m_Command.Undo();
        }

        public override void Redo()
        {
            m_Command.Redo();
        }

        public override bool IsUndoable => m_Command.IsUndoable;
    }

    /// <summary>Formatting of the ISO code written for an operation.</summary>
    internal static class EditorFormatting
    {
        /// <summary>The code put in place of the template's "{0}" tag (the template itself when it has none; the code when there is no template).</summary>
        public static string ReplaceTagsWithGivenValues(string _Template, string _Value, string _Default)
        {
            if (string.IsNullOrEmpty(_Template))
                return _Value ?? _Default;
            return _Template.Replace("{0}", _Value ?? _Default);
        }
    }

    /// <summary>Named patterns of the ISO code; the product's patterns are not in the source.</summary>
    internal static class SimpleRegexes
    {
        public static bool IsMatch(string _Text, string _Pattern)
        {
            return _Text != null && System.Text.RegularExpressions.Regex.IsMatch(_Text, _Pattern);
        }

        public static class Mnemonics
        {
            public static string HeaderABB_G54 => throw new NotSupportedException("SimpleRegexes.Mnemonics.HeaderABB_G54: the product's patterns are not in the source.");
        }
    }

    /// <summary>The analysis results of the program shown; the host gives them.</summary>
    internal sealed class AnalyzerMgr
    {
        private static readonly AnalyzerMgr s_Instance = new AnalyzerMgr();
        private readonly List<AnalyzedLine> m_Data = new List<AnalyzedLine>();

        public static AnalyzerMgr GetInstance()
        {
            return s_Instance;
        }

        public IList<AnalyzedLine> GetData()
        {
            return m_Data;
        }
    }

    /// <summary>A post-processed line of the analysis.</summary>
    internal sealed class AnalyzedLine
    {
        public bool IsCurrent { get; set; }
        public int ISOLineIndex { get; set; }
        public int ID { get; set; }
        public PostProcessorData Data { get; set; }
    }

    public partial class ProgramEditor
    {
        private Operation m_Operation;

        /// <summary>Zone groups of the editor (the declared TextZoneGroups) and their read-only state.</summary>
        public ZoneGroupBlocks Blocks => new ZoneGroupBlocks(this);

        /// <summary>Operation being edited: the one given, else the operation of the channel under the caret.</summary>
        public Operation Operation
        {
            get
            {
                if (m_Operation != null || ProgramChannel == null || TextEditor == null)
                    return m_Operation;
                int lOffset = TextEditor.CaretOffset;
                return ProgramChannel.Operations.FirstOrDefault(o => o.StartOffset <= lOffset && lOffset <= o.EndOffset);
            }
            set => m_Operation = value;
        }

        public partial class LineTime
        {
            /// <summary>The declared Duration.</summary>
            public double Time => Duration;
        }

        public partial class SynchronizedStep
        {
            /// <summary>The declared StartLine.</summary>
            public TextAnchor StartAnchor { get => StartLine; set => StartLine = value; }

            /// <summary>The declared EndLine.</summary>
            public TextAnchor EndAnchor { get => EndLine; set => EndLine = value; }

            /// <summary>First line of the step (0: none).</summary>
            public int FromLine => StartLine == null || StartLine.IsDeleted ? 0 : StartLine.Line;

            /// <summary>Last line of the step (0: none).</summary>
            public int ToLine => EndLine == null || EndLine.IsDeleted ? 0 : EndLine.Line;

            /// <summary>The analyzed step (the declared ISOSynchroStep).</summary>
            public ISOSynchroStep Program => ISOSynchroStep;
        }
    }

    public partial class ISOProgramEditor
    {
        /// <summary>The synchronization groups of the program (the declared SynchronizationCodeElement).</summary>
        public SynchronizationElement DocumentSynchronizedGroups => SynchronizationCodeElement;
    }
}

namespace ISOTextEditor.Synchronizer.MultiChannel
{
    public abstract partial class SynchronizationBase
    {
        /// <summary>The declared ProgramEditor.</summary>
        public ProgramEditor Parent => ProgramEditor;
    }

    public partial class MultiChannelSynchronizer
    {
        /// <summary>First step of a synchronization of the editors: the codes are found, paired and aligned (the declared Synchronize).</summary>
        public void AdjustTrackingIdentifiers(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
        {
            Synchronize(_ProgramEditors, _SynchronizationElement);
        }

        /// <summary>Second step: the lines around the codes are checked (the declared SynchronizationControl).</summary>
        public void AdjustSyncAndProbingChains(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
        {
            SynchronizationControl(_ProgramEditors, _SynchronizationElement);
        }
    }
}

namespace ISOTextEditor.Renderers
{
    public partial class HighlightAddedEmptyLineBackgroundRenderer
    {
        /// <summary>The colour of the added lines is read from the default settings (not yet from the editor's).</summary>
        public bool UpdateRenderer { get; set; }
    }

    /// <summary>Fills the selection of the editor of a channel.</summary>
    public class TextEditorSelectionRenderer : BackgroundRendererBase
    {
        private readonly ProgramEditor m_ProgramEditor;

        public TextEditorSelectionRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings) : base(_Settings)
        {
            m_ProgramEditor = _ProgramEditor;
        }

        public override KnownLayer Layer => KnownLayer.Selection;

        public override void Draw(TextView _TextView, DrawingContext _DrawingContext)
        {
            TextArea lArea = m_ProgramEditor?.TextArea;
            if (lArea == null || lArea.Selection.IsEmpty)
                return;
            foreach (SelectionSegment lSegment in lArea.Selection.Segments)
            {
                foreach (Rect lRect in BackgroundGeometryBuilder.GetRectsForSegment(_TextView, new SimpleSegment(lSegment.StartOffset, lSegment.Length)))
                    _DrawingContext.DrawRectangle(lArea.SelectionBrush ?? SystemColors.HighlightBrush, null, lRect);
            }
        }
    }

    /// <summary>Fills the caret line of the editor of a channel.</summary>
    public class TextEditorCaretRenderer : BackgroundRendererBase
    {
        private readonly ProgramEditor m_ProgramEditor;

        public TextEditorCaretRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings) : base(_Settings)
        {
            m_ProgramEditor = _ProgramEditor;
        }

        public override KnownLayer Layer => KnownLayer.Background;

        public override void Draw(TextView _TextView, DrawingContext _DrawingContext)
        {
            if (m_ProgramEditor?.TextEditor == null || _TextView.Document == null || Settings == null)
                return;
            DocumentLine lLine = _TextView.Document.GetLineByNumber(m_ProgramEditor.TextEditor.TextArea.Caret.Line);
            foreach (Rect lRect in BackgroundGeometryBuilder.GetRectsForLine(_TextView, lLine, true))
                _DrawingContext.DrawRectangle(new SolidColorBrush(Settings.CurrentLineBackgroundColor), null, new Rect(lRect.Location, new Size(_TextView.ActualWidth, lRect.Height)));
        }
    }

    /// <summary>Drawing helpers of the renderers.</summary>
    internal static class DrawingContextExtensions
    {
        /// <summary>A rectangle with corners rounded by a quarter of its height.</summary>
        public static void DrawRoundedRectangle(this DrawingContext _DrawingContext, Brush _Brush, Pen _Pen, Rect _Rect)
        {
            double lRadius = _Rect.Height / 4;
            _DrawingContext.DrawRoundedRectangle(_Brush, _Pen, _Rect, lRadius, lRadius);
        }
    }
}

namespace ISOTextEditor.Margins
{
    public partial class TimeMargin
    {
        /// <summary>Background of the margin.</summary>
        public Brush Background { get; set; }

        /// <summary>Takes the settings and redraws (the declared Settings).</summary>
        public void ApplySettings(TextEditorSettings _Settings)
        {
            Settings = _Settings;
        }

        /// <summary>The declared OperationClick.</summary>
        public event EventHandler<OperationEventArgs> ExportProgramTime
        {
            add => OperationClick += value;
            remove => OperationClick -= value;
        }

        /// <summary>The declared OperationMouseOver.</summary>
        public event EventHandler<OperationEventArgs> MarginLineClicked
        {
            add => OperationMouseOver += value;
            remove => OperationMouseOver -= value;
        }
    }

    public partial class BreakPointMargin
    {
        /// <summary>Background of the margin.</summary>
        public Brush Background { get; set; }

        /// <summary>The declared LineClicked.</summary>
        public event EventHandler<MarginLineClickedEventArgs> MarginLineClicked
        {
            add => LineClicked += value;
            remove => LineClicked -= value;
        }
    }

    public partial class WorkingFeedMargin
    {
        /// <summary>1 while the working feed plays, 0 otherwise.</summary>
        public int State { get; set; }

        /// <summary>Why the working feed does not play (empty: it plays).</summary>
        public string WhyNotWorking { get; set; }

        /// <summary>Fills the margin with a transparent background, so all of it takes the mouse.</summary>
        private void DrawBackground(DrawingContext _DrawingContext)
        {
            _DrawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));
        }
    }
}

namespace ISOTextEditor.Highlighting
{
    public partial class ISOHighlighter
    {
        /// <summary>A highlighting following the settings of the editor control.</summary>
        public ISOHighlighter(ISOProgramEditor _Editor) : this(_Editor.Settings)
        {
        }

        /// <summary>Takes the settings (the declared Settings).</summary>
        public void ApplySettings(TextEditorSettings _Settings)
        {
            Settings = _Settings;
        }
    }

    public partial class SynchroDisabledISOHighlighter
    {
        /// <summary>A highlighting following the settings of the editor control.</summary>
        public SynchroDisabledISOHighlighter(ISOProgramEditor _Editor) : this(_Editor.Settings)
        {
        }
    }
}

namespace ISOTextEditor.PostProcessing
{
    public partial class PostProcessingZoneGroup
    {
        /// <summary>Range of the group's read-only zone (the offsets of its anchors).</summary>
        public SimpleSegment PostProcessingZoneGroupSection
            => ReadOnlyZone?.StartLineAnchor == null || ReadOnlyZone.EndLineAnchor == null
                ? SimpleSegment.Invalid
                : new SimpleSegment(ReadOnlyZone.StartLineAnchor.Offset, ReadOnlyZone.EndLineAnchor.Offset - ReadOnlyZone.StartLineAnchor.Offset);
    }
}

namespace ISOTextEditor.Search
{
    public partial class SearchChannelEventArgs
    {
        /// <summary>The declared Text.</summary>
        public string ValueToSearch => Text;

        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public bool UseWildcards { get; set; }
        public bool UseRegex { get; set; }
    }

    internal partial class FindChannelPopup
    {
        /// <summary>A popup with the caption as its tool tip.</summary>
        public FindChannelPopup(string _Caption) : this(0)
        {
            ToolTip = _Caption;
        }

        /// <summary>The declared BackwardFindRequest.</summary>
        public event EventHandler<SearchChannelEventArgs> BackwardFindChannelRequest
        {
            add => BackwardFindRequest += value;
            remove => BackwardFindRequest -= value;
        }

        /// <summary>The declared ForwardFindRequest.</summary>
        public event EventHandler<SearchChannelEventArgs> ForwardFindChannelRequest
        {
            add => ForwardFindRequest += value;
            remove => ForwardFindRequest -= value;
        }

        /// <summary>The popup's Placement.</summary>
        public PlacementMode PlacementMode
        {
            get => Placement;
            set => Placement = value;
        }

        /// <summary>The channel searched in (the declared ChannelSearch).</summary>
        public void SetChannel(ProgramChannel _Channel)
        {
            ChannelSearch = _Channel?.Path ?? 0;
        }
    }
}

namespace ISOTextEditor.PostProcessing.Views
{
    public partial class PostProcessorInsightWindow
    {
        /// <summary>The window of a post-processed line of the editor's channel.</summary>
        public PostProcessorInsightWindow(ProgramEditor _Editor, bool _IsCurrent, int _ISOLineIndex, int _Id)
            : this(_Editor.TextArea, _Editor.IsoProgramEditor?.Settings, string.Empty, string.Empty)
        {
            IsCurrent = _IsCurrent;
            ISOLineIndex = _ISOLineIndex;
            Id = _Id;
        }

        /// <summary>The line is the one being run.</summary>
        public bool IsCurrent { get; private set; }

        /// <summary>Index of the ISO line in the analysis.</summary>
        public int ISOLineIndex { get; private set; }

        public int Id { get; private set; }

        /// <summary>Line of the editor the window is about.</summary>
        public int Line { get; private set; }

        /// <summary>Shows the post-processed code of the line and its error, if any.</summary>
        internal void SetValues(int _Line, AnalyzedLine _Data)
        {
            Line = _Line;
            Text = _Data?.Data?.ISOCode?.ToString().Trim();
            TextError = _Data?.Data?.Error?.ToString();
            HasError = !string.IsNullOrEmpty(TextError);
        }

        public void SetPosition(double _Left, double _Top)
        {
            Left = _Left;
            Top = _Top;
        }

        public void SetWidth(double _Width)
        {
            Width = _Width;
        }

        public void SetHeight(double _Height)
        {
            Height = _Height;
        }
    }
}

namespace Obnotec.ISIS.Localization
{
    /// <summary>The localization of 048 under the namespace the editor imports it from.</summary>
    internal static class LocalizationManager
    {
        public static string Translate(string _Key, bool _AllowNotTranslated)
        {
            return Obnotec.TISIS.Localization.LocalizationManager.Translate(_Key, _AllowNotTranslated);
        }
    }
}
