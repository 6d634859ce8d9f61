namespace ISOTextEditor.Renderers
{
    using ICSharpCode.AvalonEdit.Document;
    using ICSharpCode.AvalonEdit.Rendering;
    using ISOTextEditor.Settings;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Provides a background renderer for the avalon text editor highlighting the current executing line.
    /// </summary>
    public class HighlightExecutingLineBackgroundRenderer : BackgroundRendererBase
    {
        /// <summary>
        /// Reference to the <see cref="ProgramEditor"/> instance.
        /// </summary>
        private ProgramEditor m_ProgramEditor;

        /// <summary>
        /// Initializes a new instance of the <see cref="HighlightExecutingLineBackgroundRenderer"/> class.
        /// </summary>
        /// <param name="_ProgramEditor">
        /// The target editor instance.
        /// </param>
        /// <param name="_Settings">The current <see cref="TextEditorSettings"/>.</param>
        public HighlightExecutingLineBackgroundRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings) :
            base(_Settings)
        {
            m_ProgramEditor = _ProgramEditor;
        }

        /// <summary>
        /// Gets the rendering layer.
        /// </summary>
        public override KnownLayer Layer
        {
            get
            {
                return KnownLayer.Background;
            }
        }

        /// <summary>
        /// Draws the background.
        /// </summary>
        /// <param name="textView">
        /// The current <see cref="TextView"/>.
        /// </param>
        /// <param name="drawingContext">
        /// The target <see cref="DrawingContext"/>.
        /// </param>
        public override void Draw(TextView textView, DrawingContext drawingContext)
        {
            // With no editor set, nothing is drawn, so a renderer built with a null editor stays
            // inert rather than throwing.
            if (m_ProgramEditor != null)
            {
                // Visual lines must exist before GetRectsForSegment can map the document line to
                // screen rectangles.
                textView.EnsureVisualLines();
                if (m_ProgramEditor.HasLineNumber)
                {
                    // AvalonEdit line numbers are 1-based; zero or negative values would make
                    // GetLineByNumber throw.
                    if (m_ProgramEditor.LineNumber > 0)
                    {
                        // The executing line can lag behind edits, so a number beyond the current
                        // document is skipped instead of throwing.
                        if (m_ProgramEditor.LineNumber <= textView.Document.Lines.Count)
                        {
                            DocumentLine currentLine = textView.Document.GetLineByNumber(m_ProgramEditor.LineNumber);
                            // A wrapped line yields one rectangle per visual row; each row is
                            // shaded.
                            foreach (Rect _Rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, currentLine, extendToFullWidthAtLineEnd: true))
                            {
                                // Width is forced to ActualWidth so the band spans the whole view
                                // even when horizontally scrolled, e.g. a rect at x=-40 still
                                // covers 0..ActualWidth.
                                drawingContext.DrawRectangle(new SolidColorBrush(Settings.ExecutingLineColor.ToColor()), new Pen(new SolidColorBrush(System.Windows.Media.Colors.Transparent), 0.0),
                                    new Rect(_Rect.Location, new Size(textView.ActualWidth, _Rect.Height)));
                            }
                        }
                    }
                }
            }
        }
    }
}
