// The edit dialog's protected lines: read-only line ranges of the operation
// editor, drawn with a brush, that the caret skips.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public partial class EditOperationTextEditor
    {
        private TextSegmentCollection<TextSegment> protectedSegments;

        /// <summary>The protected (read-only) text ranges of the editor's document.</summary>
        public TextSegmentCollection<TextSegment> ProtectedSegments
        {
            get
            {
                if (protectedSegments == null)
                    protectedSegments = new TextSegmentCollection<TextSegment>(Document);
                return protectedSegments;
            }
        }

        /// <summary>
        /// Protects the lines from the first to the last given line of the program editor's document:
        /// they become read-only and are drawn with the brush.
        /// </summary>
        public void ProtectLines(ProgramEditor _Editor, Brush _Brush, int _FirstLine, int _LastLine)
        {
            TextDocument document = _Editor.Document;
            TextSegment segment = new TextSegment();
            segment.StartOffset = document.GetLineByNumber(_FirstLine).Offset;
            segment.EndOffset = document.GetLineByNumber(_LastLine).EndOffset;
            ProtectedSegments.Add(segment);
            TextArea.ReadOnlySectionProvider = new TextSegmentReadOnlySectionProvider<TextSegment>(ProtectedSegments);
            if (!TextArea.TextView.BackgroundRenderers.OfType<ProtectedLinesRenderer>().Any())
                TextArea.TextView.BackgroundRenderers.Add(new ProtectedLinesRenderer(ProtectedSegments, _Brush));
            TextArea.TextView.InvalidateLayer(KnownLayer.Background);
        }

        /// <summary>Moves the program editor's caret past any protected range it stands in.</summary>
        public static void EditorProtectCaret(ProgramEditor _Editor, TextSegmentCollection<TextSegment> _Segments)
        {
            int offset = _Editor.CaretOffset;
            TextSegment segment = _Segments.FindSegmentsContaining(offset).FirstOrDefault();
            while (segment != null && segment.EndOffset > offset)
            {
                offset = Math.Min(segment.EndOffset + 1, _Editor.Document.TextLength);
                segment = _Segments.FindSegmentsContaining(offset).FirstOrDefault(_PSegment => _PSegment.EndOffset > offset);
            }
            if (offset != _Editor.CaretOffset)
            {
                _Editor.CaretOffset = offset;
                if (_Editor.TextEditor != null)
                    _Editor.TextEditor.CaretOffset = offset;
            }
        }

        /// <summary>Draws the protected ranges' lines with the protection brush.</summary>
        private sealed class ProtectedLinesRenderer : IBackgroundRenderer
        {
            private readonly TextSegmentCollection<TextSegment> segments;
            private readonly Brush brush;

            public ProtectedLinesRenderer(TextSegmentCollection<TextSegment> _Segments, Brush _Brush)
            {
                segments = _Segments;
                brush = _Brush;
            }

            public KnownLayer Layer => KnownLayer.Background;

            public void Draw(TextView textView, DrawingContext drawingContext)
            {
                textView.EnsureVisualLines();
                foreach (TextSegment segment in segments)
                {
                    foreach (Rect rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, segment, true))
                        drawingContext.DrawRectangle(brush, null, new Rect(0, rect.Top, textView.ActualWidth, rect.Height));
                }
            }
        }
    }
}
