/*
 * Paints a highlight band behind each visible document line listed in the program editor's Gantt
 * synchro points. AvalonEdit calls Draw for the background layer. Entries are used directly as
 * 1-based line numbers.
 */
using ICSharpCode.AvalonEdit.Rendering;
using System;
using System.Linq;
using System.Windows;

namespace ISOTextEditor.Renderers
{
    public class HighlightGanttReticleBackgroundRenderer : BackgroundRendererBase
    {
        private ProgramEditor m_ProgramEditor;

        public HighlightGanttReticleBackgroundRenderer(ProgramEditor _ProgramEditor, ISOTextEditor.Settings.TextEditorSettings _Settings) : base(_Settings)
        {
            m_ProgramEditor = _ProgramEditor;
        }

        public override KnownLayer Layer
        {
            // draw behind selection
            get { return KnownLayer.Background; }
        }

        public override void Draw(TextView textView, System.Windows.Media.DrawingContext drawingContext)
        {
            // No synchro points means nothing to draw; this check runs before the textView
            // argument check.
            if (m_ProgramEditor.GanttLinesSynchroPoint == null)
                return;
            if (textView == null)
                throw new ArgumentNullException("textView");
            var synchroIndex = m_ProgramEditor.GanttLinesSynchroPoint.GetEnumerator();
            while (synchroIndex.MoveNext())
            {
                var synchroLine = synchroIndex.Current;
                // Entries equal to or above LineCount are skipped. For example, with 10 lines,
                // entry 9 passes and entry 10 does not.
                if (synchroLine < textView.Document.LineCount)
                {
                    // Only lines currently laid out as visual lines are drawn, which skips
                    // scrolled-off lines and also skips an entry of 0 before it reaches
                    // GetLineByNumber.
                    if (textView.VisualLines.Any(l => (l.FirstDocumentLine.LineNumber == synchroLine)))
                    {
                        var lDoc = textView.Document.GetLineByNumber(synchroLine);
                        foreach (Rect r in BackgroundGeometryBuilder.GetRectsForLine(textView, lDoc, Settings.DoHighLightWholeLine))
                        {
                            // Each rectangle keeps its own top and height but is widened to the
                            // full view width, so the band spans the editor past the end of the
                            // text.
                            drawingContext.DrawRectangle(this.Settings.HighlightGanttReticleBrush, null, new Rect(r.Location, new Size(textView.ActualWidth, r.Height)));
                        }
                    }
                }
            }
        }
    }
}
