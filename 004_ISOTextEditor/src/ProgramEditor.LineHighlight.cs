// The edit dialog's names for the program editor's text and its current-line highlighter.
using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Renderers.SingleChannelEditor;
using ISOTextEditor.Settings;

namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        private HighlightLinesBackgroundRenderer m_LineHighlighter;

        /// <summary>The program text of the editor's document.</summary>
        public string EditorText => m_Document?.Text;

        /// <summary>
        /// The renderer that highlights the current line in the editor's text view; made and added
        /// to the view on first use.
        /// </summary>
        public HighlightLinesBackgroundRenderer LineHighlighter
        {
            get
            {
                if (m_LineHighlighter == null)
                {
                    m_LineHighlighter = new HighlightLinesBackgroundRenderer(new TextEditorSettings());
                    m_LineHighlighter.HighlightView = m_TextEditor?.TextArea.TextView;
                    m_LineHighlighter.HighlightView?.BackgroundRenderers.Add(m_LineHighlighter);
                }
                return m_LineHighlighter;
            }
        }
    }
}

namespace ISOTextEditor.Renderers.SingleChannelEditor
{
    public partial class HighlightLinesBackgroundRenderer
    {
        /// <summary>The text view the renderer is drawn in.</summary>
        internal TextView HighlightView { get; set; }

        /// <summary>Highlights the one line that holds the offset and redraws the view's background.</summary>
        public void HighlightLine(int _Offset)
        {
            if (HighlightView == null || HighlightView.Document == null)
                return;
            m_HighlightedLines = new List<int> { HighlightView.Document.GetLineByOffset(_Offset).LineNumber };
            HighlightView.InvalidateLayer(Layer);
        }
    }
}
