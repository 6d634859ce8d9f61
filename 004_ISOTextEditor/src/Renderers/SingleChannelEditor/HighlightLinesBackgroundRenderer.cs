/*
 * Paints background bands behind every line whose number is in HighlightedLines. The left edge and
 * width of each band come from the highlight-lines settings and depend on the view's width, so the
 * bands need not span the full view.
 */
using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using ISOTextEditor.Settings;

namespace ISOTextEditor.Renderers.SingleChannelEditor
{
    public partial class HighlightLinesBackgroundRenderer : BackgroundRendererBase
    {
        /// <summary>
        /// Holds 1-based document line numbers; each one must exist in the document, or
        /// GetLineByNumber fails while drawing.
        /// </summary>
        private List<int> m_HighlightedLines;
        
        public HighlightLinesBackgroundRenderer(TextEditorSettings _Settings) : base(_Settings)
        {
            m_HighlightedLines = new List<int>();
        }

        public List<int> HighlightedLines
        {
            get { return m_HighlightedLines; }

            // Replaces the whole list; nothing here forces a redraw, so a new value shows on the
            // next render.
            set { m_HighlightedLines = value; }
        }

        public override KnownLayer Layer => KnownLayer.Background;

        public override void Draw(TextView textView, System.Windows.Media.DrawingContext drawingContext)
        {
            textView.EnsureVisualLines();

            // A number that appears twice is painted twice.
            foreach (int nHighlightedLine in m_HighlightedLines)
            {
                DocumentLine line = textView.Document.GetLineByNumber(nHighlightedLine);
                var geoBuilder = BackgroundGeometryBuilder.GetRectsForSegment(textView, line, m_Settings.HighlightLinesSettings.HighlightOnlyTextPart);
                foreach (Rect rect in geoBuilder)
                {
                    // Only the vertical position and height come from the line's rectangle,
                    // because X and Width are overwritten from settings straight after.
                    Rect rect1 = new Rect(rect.Location, new System.Windows.Size(textView.ActualWidth, rect.Height));
                    rect1.X = m_Settings.HighlightLinesSettings.GetHighlightLeft(textView.ActualWidth);
                    rect1.Width = m_Settings.HighlightLinesSettings.GetHighlightWidth(textView.ActualWidth);
                    drawingContext.DrawRectangle(m_Settings.HighlightLinesSettings.HighlightBorderBackgroundBrush, null, rect1);
                }
            }
        }
    }
}
