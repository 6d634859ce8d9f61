/*
 * Paints background bands behind the line numbers listed in HighlightedLines, using the
 * simulation-lines settings. Those settings supply the brush, the left edge and the width, which
 * they work out from the view's width. The drawing is the same as the other line highlighter, so
 * the two can mark different line sets with different styles.
 */
using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Threading;
using ISOTextEditor.Settings;

namespace ISOTextEditor.Renderers.SingleChannelEditor
{
    public partial class HighlightSimulationLinesBackgroundRenderer : BackgroundRendererBase
    {
        /// <summary>
        /// Stores 1-based line numbers; a number outside the document makes GetLineByNumber fail
        /// during Draw.
        /// </summary>
        private List<int> m_HighlightedLines;
        
        public HighlightSimulationLinesBackgroundRenderer(TextEditorSettings _Settings) : base(_Settings)
        {
            m_HighlightedLines = new List<int>();
        }

        public List<int> HighlightedLines
        {
            get { return m_HighlightedLines; }

            // The setter swaps the list instance, so later changes to an old list no longer affect
            // drawing.
            set { m_HighlightedLines = value; }
        }

        public override KnownLayer Layer => KnownLayer.Background;

        public override void Draw(TextView textView, System.Windows.Media.DrawingContext drawingContext)
        {
            // Visual lines are brought up to date first, so that rectangles can be built for the
            // listed lines.
            textView.EnsureVisualLines();

            foreach (int nHighlightedLine in m_HighlightedLines)
            {
                DocumentLine line = textView.Document.GetLineByNumber(nHighlightedLine);
                // The HighlightOnlyTextPart setting is passed as the builder's third argument,
                // which affects the rectangles produced for each line.
                var geoBuilder = BackgroundGeometryBuilder.GetRectsForSegment(textView, line, m_Settings.HighlightSimulationLinesSettings.HighlightOnlyTextPart);
                foreach (Rect rect in geoBuilder)
                {
                    // Keeps the line's top and height but takes the horizontal extent from
                    // settings, since X and Width are replaced on the next two lines.
                    Rect rect1 = new Rect(rect.Location, new System.Windows.Size(textView.ActualWidth, rect.Height));
                    rect1.X = m_Settings.HighlightSimulationLinesSettings.GetHighlightLeft(textView.ActualWidth);
                    rect1.Width = m_Settings.HighlightSimulationLinesSettings.GetHighlightWidth(textView.ActualWidth);
                    drawingContext.DrawRectangle(m_Settings.HighlightSimulationLinesSettings.HighlightBorderBackgroundBrush, null, rect1);
                }
            }
        }
    }
}
