// The memo (annotation) texts of an edition view's channels as the gantt's
// operation popup reads and shows them: one memo editor per channel (linked to the channel's data),
// the chart's annotation editor with its read-only sections, and the comment a library operation
// takes from the memo of its channel.
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    /// <summary>The memo text of one channel.</summary>
    public sealed class MemoEditor
    {
        /// <summary>The data (channel) the memo belongs to.</summary>
        public ProgramChannel LinkedData { get; set; }

        /// <summary>The memo's text.</summary>
        public TextDocument Document { get; } = new TextDocument();
    }

    /// <summary>The memos of an edition view's channels.</summary>
    public sealed class MemoDocument
    {
        public ObservableCollection<MemoEditor> ProgramEditors { get; } = new ObservableCollection<MemoEditor>();

        /// <summary>Shows the memo line of an operation in the annotation editor: the caret goes to the line, which is scrolled into view.</summary>
        public void ShowOperation(TextEditor _Editor, string _Title, int _LineNumber, bool _Focus)
        {
            if (_Editor == null || _Editor.Document == null || _LineNumber < 1 || _LineNumber > _Editor.Document.LineCount)
                return;
            _Editor.TextArea.Caret.Offset = _Editor.Document.GetLineByNumber(_LineNumber).Offset;
            _Editor.ScrollToLine(_LineNumber);
            if (_Focus)
                _Editor.Focus();
        }
    }

    public partial class GanttChart
    {
        private TextEditor m_AnnotationEditor;
        private TextSegmentReadOnlySectionProvider<TextSegment> m_AnnotationReadOnlySections;

        /// <summary>The editor of the chart's annotations.</summary>
        public TextEditor AnnotationEditor => m_AnnotationEditor ?? (m_AnnotationEditor = new TextEditor());

        /// <summary>The text of the chart's annotations.</summary>
        public TextDocument AnnotationDocument => AnnotationEditor.Document;

        /// <summary>The read-only sections of the annotations (the annotation editor's read-only provider).</summary>
        public TextSegmentReadOnlySectionProvider<TextSegment> AnnotationReadOnlySections
        {
            get
            {
                if (m_AnnotationReadOnlySections == null)
                {
                    m_AnnotationReadOnlySections = new TextSegmentReadOnlySectionProvider<TextSegment>(AnnotationDocument);
                    AnnotationEditor.TextArea.ReadOnlySectionProvider = m_AnnotationReadOnlySections;
                }
                return m_AnnotationReadOnlySections;
            }
        }
    }

    internal static class MemoDocumentNames
    {
        private static readonly ConditionalWeakTable<IEditionView, MemoDocument> s_Memos = new ConditionalWeakTable<IEditionView, MemoDocument>();

        extension(IEditionView _View)
        {
            /// <summary>The memos of the view's channels.</summary>
            public MemoDocument MemoDocument => s_Memos.GetValue(_View, _Key => new MemoDocument());
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>Offset where the zone at the editor's caret (the operation) starts (0: none).</summary>
            public int StartOffset => _Editor.Zones.Current == null ? 0 : _Editor.Zones.Current.StartOffset;

            /// <summary>The title of the editor: its channel's name.</summary>
            public string Title => _Editor.ChannelName;
        }
    }
}

namespace Obnotec.TISIS.Library.Data
{
    internal static partial class LibraryInterface
    {
        /// <summary>The comment of a library operation taken from an editor: the text of the memo of its channel (empty: none).</summary>
        internal static string CreateComment(ISOTextEditor.ProgramEditor _Editor, Obnotec.TISIS.Controls.AdvancedGantt.MemoEditor _Memo)
        {
            return _Memo == null ? string.Empty : _Memo.Document.Text;
        }
    }
}
