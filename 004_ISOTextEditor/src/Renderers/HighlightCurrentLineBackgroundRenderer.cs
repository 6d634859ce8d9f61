namespace ISOTextEditor.Renderers
{
    using ICSharpCode.AvalonEdit.Document;
    using ICSharpCode.AvalonEdit.Rendering;
    using ISOTextEditor.Settings;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Provides a background renderer for the avalon text editor highlighting the current line where the caret is
    /// displayed.
    /// </summary>
    public class HighlightCurrentLineBackgroundRenderer : BackgroundRendererBase
    {
        /// <summary>
        /// Reference to an <see cref="ISOProgramEditor"/> instance.
        /// </summary>
        private ISOProgramEditor m_ISOEditor;

        /// <summary>
        /// Reference to a <see cref="ProgramEditor"/> instance.
        /// </summary>
        private ProgramEditor m_ProgramEditor;

        /// <summary>
        /// Initializes a new instance of the <see cref="HighlightCurrentLineBackgroundRenderer"/> class.
        /// </summary>
        /// <param name="_IsoEditor">
        /// The target editor instance.
        /// </param>
        /// <param name="_Settings">The current <see cref="TextEditorSettings"/>.</param>
        public HighlightCurrentLineBackgroundRenderer(ISOProgramEditor _IsoEditor, TextEditorSettings _Settings) :
            base(_Settings)
        {
            // Only one of the two editor fields is ever set; Draw uses whichever is non-null,
            // preferring the ISO editor.
            m_ISOEditor = _IsoEditor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HighlightCurrentLineBackgroundRenderer"/> class.
        /// </summary>
        /// <param name="_ProgramEditor">
        /// The target editor instance.
        /// </param>
        /// <param name="_Settings">The current <see cref="TextEditorSettings"/>.</param>
        public HighlightCurrentLineBackgroundRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings) :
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
            // Check if we are working on an ISO program editor.
            if (m_ISOEditor != null)
            {
                // Only the ISO editor branch checks the caret and its line for null before use.
                if (m_ISOEditor.ActiveTextAreaCaret != null)
                {
                    if (m_ISOEditor.ActiveTextAreaCaret.Line != null)
                    {
                        textView.EnsureVisualLines();
                        // A null Line never reaches here; this guards against a caret line past
                        // the end of a shorter document.
                        if (m_ISOEditor.ActiveTextAreaCaret.Line <= textView.Document.Lines.Count)
                        {
                            // Only the upper bound is checked, so a caret line of zero or less
                            // would make GetLineByNumber throw.
                            DocumentLine currentLine = textView.Document.GetLineByNumber(m_ISOEditor.ActiveTextAreaCaret.Line.Value);
                            foreach (Rect _Rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, currentLine, extendToFullWidthAtLineEnd: true))
                            {
                                drawingContext.DrawRectangle(new SolidColorBrush(Settings.CurrentLineColor.ToColor()), null,
                                    new Rect(_Rect.Location, new Size(textView.ActualWidth, _Rect.Height)));
                            }
                        }
                    }
                }
            }
            // Check if we are working on a program editor.
            else if (m_ProgramEditor != null)
            {
                // Visual lines must be built before the segment can be turned into rectangles.
                textView.EnsureVisualLines();
                // Unlike the ISO branch, the caret and its line are not null-checked here; a null
                // Line makes this comparison false and skips drawing.
                if (m_ProgramEditor.ActiveTextAreaCaret.Line <= textView.Document.Lines.Count)
                {
                    DocumentLine currentLine = textView.Document.GetLineByNumber(m_ProgramEditor.ActiveTextAreaCaret.Line.Value);
                    foreach (Rect _Rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, currentLine, extendToFullWidthAtLineEnd: true))
                    {
                        // A null pen draws fill only, matching the transparent zero-width pen used
                        // for the executing line.
                        drawingContext.DrawRectangle(new SolidColorBrush(Settings.CurrentLineColor.ToColor()), null,
                            new Rect(_Rect.Location, new Size(textView.ActualWidth, _Rect.Height)));
                    }
                }
            }
        }
    }
}
