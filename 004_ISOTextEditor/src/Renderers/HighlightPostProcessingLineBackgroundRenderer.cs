/*
 * Marks each post-processor line of the parsed program with a full-width colored band and a lens
 * icon drawn from a fixed path geometry. Draw reads ParsedISOProgram from the owning ProgramEditor
 * on every pass and draws nothing while no program is parsed. For each non-null entry whose start
 * line lies inside the document, it fills every visual row rect of that line across the view
 * width. It then places the icon where Helpers.GetIconTargetRect puts it for that row's top and
 * height. Both colors are read from the shared settings on each draw.
 */
using System.Windows;
using System.Windows.Media;

using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Document;

using ISOTextEditor.Settings;
using Obnotec.ISIS.ISOAnalyzer.Data;
using ISOSynchronizedStep = Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

namespace ISOTextEditor.Renderers
{
    public class HighlightPostProcessingLineBackgroundRenderer : BackgroundRendererBase
    {
        private ProgramEditor m_ProgramEditor;

        #region consts
        /// <summary>
        /// Path in markup syntax, parsed once and shared by all instances; DrawImage scales the
        /// resulting image into whatever target rect it is given.
        /// </summary>
        private static readonly Geometry s_LensGeometry = Geometry.Parse("F1 M 31.7402,46.9727C 35.4102,56.3877 44.4619,62.8125 54.8994,63.3477L 54.8994,68.5928L 19.5,68.5928L 19.5,63.3477C 29.9375,62.8125 38.9902,56.3877 42.6602,46.9727L 31.7402,46.9727 Z M 31.7402,26.1323L 42.6602,26.1323C 38.9902,16.7173 29.9375,10.293 19.5,9.75781L 19.5,4.1875L 54.8994,4.1875L 54.8994,9.75781C 44.4619,10.293 35.4102,16.7173 31.7402,26.1323 Z M 37.2012,40.9648C 38.5947,38.0498 39.3877,34.8076 39.3877,31.3799C 39.3877,27.9521 38.5947,24.71 37.2012,21.7949L 37.1982,21.7949L 37.1982,21.793C L 36.7148,22.0625L 26.0176,28.251C 26.3838,29.4189 26.9775,30.4932 27.7373,31.3799C 26.9775,32.2666 26.3838,33.3408 26.0176,34.5088L 36.7148,40.6973L 37.1982,40.9668L 37.1982,40.9648L 37.2012,40.9648 Z ");
        #endregion

        #region Constructor

        public HighlightPostProcessingLineBackgroundRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings)
            : base(_Settings)
        {
            m_ProgramEditor = _ProgramEditor;
        }
        #endregion

        #region Draw

        public override void Draw(TextView _TextView, DrawingContext _DrawingContext)
        {
            // Returning before VerifyAccess means that a missing parse result skips the thread
            // check as well as the drawing.
            if (m_ProgramEditor.ParsedISOProgram == null)
            {
                return;
            }

            _TextView.VerifyAccess();

            foreach (ISOSynchronizedStep.PostProcessorData l_PostProcessorLine in m_ProgramEditor.ParsedISOProgram.PostProcesorLinesInProgram)
            {
                if (l_PostProcessorLine != null)
                {
                    // Entries pointing past the document's last line are skipped, so a parse
                    // result longer than the current text is not looked up.
                    if (l_PostProcessorLine.StartLineInProgram <= _TextView.Document.LineCount)
                    {
                        DocumentLine l_DocumentLine = _TextView.Document.GetLineByNumber(l_PostProcessorLine.StartLineInProgram);

                        foreach (Rect l_Rectangle in BackgroundGeometryBuilder.GetRectsForSegment(_TextView, l_DocumentLine, false))
                        {
                            _DrawingContext.DrawRectangle
                            (
                                Helpers.GetBrushFromColor(m_Settings.PostProcessorHighlightedLineColor),
                                null,
                                new Rect(l_Rectangle.Location, new Size(_TextView.ActualWidth, l_Rectangle.Height))
                            );

                            // A new brush and image are built for every row rect, so a wrapped
                            // line gets one icon per visual row.
                            ImageSource l_TemplateIconSource = new DrawingImage(new GeometryDrawing(Helpers.GetBrushFromColor(m_Settings.PostProcessorIconColor), null, s_LensGeometry));
                            Rect l_TemplateIconTargetRect = Helpers.GetIconTargetRect(l_Rectangle.Top, l_Rectangle.Height, _TextView, m_Settings);

                            _DrawingContext.DrawImage(l_TemplateIconSource, l_TemplateIconTargetRect);
                        }
                    }
                }
            }
        }
        #endregion

        #region Overriden methods
        public override KnownLayer Layer
        {
            get { return KnownLayer.Selection; }
        }
        #endregion
    }
}
