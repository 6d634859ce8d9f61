/*
 * Shades the caret's line across the whole width of the view. It runs on the background layer,
 * beneath the text, with the brush taken from the current-line settings.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System.Windows;
using System.Windows.Media;
using ISOTextEditor.Settings;

namespace ISOTextEditor.Renderers.SingleChannelEditor
{
    internal class HighlightCurrentLineBackgroundRenderer : BackgroundRendererBase
    {
        private SingleChannelISOEditorBase m_ProgramEditor; 

        public HighlightCurrentLineBackgroundRenderer(SingleChannelISOEditorBase _ProgramEditor, TextEditorSettings _Settings)
            : base(_Settings)
        {
            m_ProgramEditor = _ProgramEditor;
        }

        public override KnownLayer Layer => KnownLayer.Background;

        public override void Draw(TextView textView, System.Windows.Media.DrawingContext drawingContext)
        {
            // The rectangles used below can only be computed once the visual lines are valid.
            textView.EnsureVisualLines();

            // The caret line is shaded only when its number is within LineCount, including the
            // last line.
            if (m_ProgramEditor.TextArea.Caret.Line <= textView.Document.LineCount)
            {
                // Caret line numbers are 1-based, the same numbering GetLineByNumber uses.
                DocumentLine line = textView.Document.GetLineByNumber(m_ProgramEditor.TextArea.Caret.Line);

                // Render the current line background
                foreach (Rect rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, line))
                {
                    // Only the top and height of the line's rectangle are kept; the width is
                    // stretched to the view, and the null pen draws no border.
                    drawingContext.DrawRectangle(m_Settings.CurrentLineHighlightSettings.HighlightBorderBackgroundBrush, null, new Rect(rect.Location, new Size(textView.ActualWidth, rect.Height)));
                }
            }
        }
    }
}
