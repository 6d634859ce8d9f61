/*
 * Paints a highlight band behind each visible line named in the program editor's listening synchro
 * points. Entries are treated as 0-based indexes and shifted by one to AvalonEdit's 1-based line
 * numbers before lookup and drawing.
 */
using ICSharpCode.AvalonEdit.Rendering;
using System;
using System.Linq;
using System.Windows;

namespace ISOTextEditor.Renderers
{
    public class HighlightSynchroBackgroundRenderer : BackgroundRendererBase
    {
        private ProgramEditor m_ProgramEditor;

        public HighlightSynchroBackgroundRenderer(ProgramEditor _ProgramEditor, ISOTextEditor.Settings.TextEditorSettings _Settings) : base(_Settings)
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
            // Drawing is skipped while no listening synchro points are set; this happens before
            // textView is checked for null.
            if (m_ProgramEditor.ListeningSynchroPoint == null)
                return;
            if (textView == null)
                throw new ArgumentNullException("textView");
            var synchroIndex = m_ProgramEditor.ListeningSynchroPoint.GetEnumerator();
            while (synchroIndex.MoveNext())
            {
                var synchroLine = synchroIndex.Current;
                if (synchroLine < textView.Document.LineCount)
                {
                    if (textView.VisualLines.Any(l => (l.FirstDocumentLine.LineNumber == synchroLine + 1)))
                    {
                        var lDoc = textView.Document.GetLineByNumber(synchroLine + 1);
                        foreach (Rect r in BackgroundGeometryBuilder.GetRectsForLine(textView, lDoc, Settings.DoHighLightWholeLine))
                        {
                            // The band is stretched to the view's full width from each rectangle's
                            // origin, using the synchro brush from settings.
                            drawingContext.DrawRectangle(Settings.HighlightSynchroBrush, null, new Rect(r.Location, new Size(textView.ActualWidth, r.Height)));
                        }
                    }
                }
            }
        }
    }
}
