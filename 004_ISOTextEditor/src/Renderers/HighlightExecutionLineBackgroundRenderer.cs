/*
 * Paints a full-width background band behind the single document line named by HighlightedLine,
 * enlarged on every side by a margin from the settings. Draw runs on the text view's thread, looks
 * the line up by its 1-based number, and fills one rectangle for each visual row rect the geometry
 * builder returns. An exception during lookup or drawing is caught, and the pass then draws
 * nothing more.
 */
using System;
using System.Windows;
using System.Windows.Media;

using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Document;

using ISOTextEditor.Settings;

namespace ISOTextEditor.Renderers
{
    public class HighlightExecutionLineBackgroundRenderer : BackgroundRendererBase
    {
        int m_HighlightedLine;

        #region Constructor

        public HighlightExecutionLineBackgroundRenderer(TextEditorSettings _Settings)
            : base(_Settings)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The line that must be highlighted
        /// </summary>
        public int HighlightedLine
        {
            get { return m_HighlightedLine; }
            set { m_HighlightedLine = value; }
        }
        #endregion

        /// <see cref="IBackgroundRenderer.Layer"/>
        #region Overriden methods
        public override KnownLayer Layer
        {
            get { return KnownLayer.Selection; }
        }

        #endregion

        #region Draw

        public override void Draw(TextView _TextView, DrawingContext _DrawingContext)
        {
            _TextView.VerifyAccess();

            // Zero or a negative value means no highlight, since document line numbers start at 1.
            if (m_HighlightedLine > 0)
            {
                try
                {
                    DocumentLine l_DocumentLine = _TextView.Document.GetLineByNumber(m_HighlightedLine);

                    Rect l_Rect;

                    // A wrapped line yields one rect per visual row, and each rect is stretched to
                    // the view's ActualWidth so the band spans the whole view and not just the
                    // text.
                    foreach (Rect l_Rectangle in BackgroundGeometryBuilder.GetRectsForSegment(_TextView, l_DocumentLine, false))
                    {
                        l_Rect = new Rect(l_Rectangle.Location, new Size(_TextView.ActualWidth, l_Rectangle.Height));
                        // Inflate grows each side by the margin: with a margin of 2, a row 16 high
                        // becomes 20 high and starts 2 above the row.
                        l_Rect.Inflate(m_Settings.HighlightedCurrentLineMargin, m_Settings.HighlightedCurrentLineMargin);

                        _DrawingContext.DrawRectangle
                        (
                            Helpers.GetBrushFromColor(m_Settings.HighlightedCurrentLineColor),
                            null,
                            l_Rect
                        );
                    }

                }
                catch (Exception) { }
            }
        }
        #endregion
    }
}
