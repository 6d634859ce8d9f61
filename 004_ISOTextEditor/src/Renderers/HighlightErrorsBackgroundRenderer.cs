/*
 * Paints a translucent red rounded rectangle behind the text span of each error belonging to this
 * editor, on the background layer so the text stays readable. Errors come from the shared ISO
 * program editor's list, filtered to the editor this renderer was built for. Each error's line,
 * one-based column and length become a document segment, which AvalonEdit turns into screen
 * rectangles only when that line is visible.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Errors;
using ISOTextEditor.Settings;

namespace ISOTextEditor.Renderers
{
    /// <summary>
    /// Performs actual highlighting of all lines containing errors
    /// </summary>
    public class HighlightErrorsBackgroundRenderer : BackgroundRendererBase
    {
        private ProgramEditor m_ProgramEditor;
        private ISOProgramEditor m_ISOProgramEditor;

        public HighlightErrorsBackgroundRenderer(ISOProgramEditor _ISOProgramEditor, ProgramEditor _ProgramEditor, TextEditorSettings _Settings) : base(_Settings)
        {
            this.m_ProgramEditor = _ProgramEditor;
            this.m_ISOProgramEditor = _ISOProgramEditor;
        }

        public override KnownLayer Layer => KnownLayer.Background;

        public override void Draw(TextView textView, DrawingContext drawingContext)
        {
            if (this.m_ProgramEditor?.Document == null)
                return;

            textView.EnsureVisualLines();
            foreach (ErrorBase error in this.m_ISOProgramEditor.Errors.Where(e => e.ProgramEditor == this.m_ProgramEditor))
            {
                ErrorBase e = error;
                // Errors without a positive line number have no location and are skipped, since
                // GetLineByNumber counts lines from one.
                if (e.LineStart <= 0)
                    continue;
                var line = this.m_ProgramEditor.Document.GetLineByNumber(e.LineStart);
                TextSegment textSegment = new TextSegment();
                // Columns count from one, so column 1 on a line starting at offset 120 gives start
                // offset 120.
                textSegment.StartOffset = line.Offset + (e.ColumnStart - 1);
                textSegment.Length = e.Length;
                var v_line = textView.VisualLines.FirstOrDefault(l => l.FirstDocumentLine == line);
                // Only lines that are currently visual lines get painted, so errors scrolled out
                // of view draw nothing.
                if (v_line != null)
                {
                    var recs = BackgroundGeometryBuilder.GetRectsForSegment(textView, textSegment, Settings.EnableVirtualSpace);
                    foreach(var rec in recs)
                        drawingContext.DrawRoundedRectangle(new SolidColorBrush(Color.FromArgb(0xAB, 0xFF, 0x00, 0x00)), null, new Rect(rec.Location, new System.Windows.Size(rec.Width, rec.Height)));
                }
            }
        }
    }
}
