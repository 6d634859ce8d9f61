// The main program's plot text editor builds its line renderers from its
// document; they paint with the editor's default settings.
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Settings;

namespace ISOTextEditor.Renderers.SingleChannelEditor
{
    public partial class HighlightSimulationLinesBackgroundRenderer
    {
        /// <summary>A renderer for the document's lines, with the default editor settings.</summary>
        public HighlightSimulationLinesBackgroundRenderer(TextDocument _Document) : this(new TextEditorSettings())
        {
        }
    }

    public partial class HighlightLinesBackgroundRenderer
    {
        /// <summary>A renderer for the document's lines, with the default editor settings.</summary>
        public HighlightLinesBackgroundRenderer(TextDocument _Document) : this(new TextEditorSettings())
        {
        }
    }
}
