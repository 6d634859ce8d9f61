// The names the plot window and the highlight code call on the plot's text
// editor, joined to the editor base (an AvalonEdit TextEditor) and its channel editor.
using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ISOTextEditor;

namespace Obnotec.TISIS.Controls.ISOPlot
{
    public partial class ISOPlotTextEditor
    {
        /// <summary>The channel editor this view shows (set by <c>Initialize</c>).</summary>
        public ProgramEditor ProgramEditor => m_Editor;

        /// <summary>The view that paints the highlights: this editor.</summary>
        public ISOPlotTextEditor EditorParentForm => this;

        public TextArea GetTextArea() => TextArea;

        public TextDocument GetDocument() => Document;

        /// <summary>Repaints the text view so changed highlight sets show.</summary>
        public void Refresh() => TextArea.TextView.Redraw();

        /// <summary>Paints the picked-line background on the lines (see <see cref="HighLightLines"/>).</summary>
        public void ChangeBackgroundColor(List<int> _Lines, bool _ScrollToFirst = true) => HighLightLines(_Lines, _ScrollToFirst);

        /// <summary>Scrolls the line into view and puts the caret on it.</summary>
        public void SetCaretOnVisible(int _Line)
        {
            ScrollToLine(_Line);
            TextArea.Caret.Line = _Line;
        }

        public void Close() => Dispose();
    }
}
