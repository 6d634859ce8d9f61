/*
 * Adds two background renderers to a single-channel ISO editor, one marking simulated lines and
 * one marking highlighted lines. InitializeEditor builds both over the editor's document and
 * registers them with the text view. Each highlight method then gives its renderer a fresh line
 * list, may scroll to the first entry, and refreshes the parent form to repaint. Before
 * InitializeEditor runs, the renderer fields are null, so calls skip the renderer update but still
 * scroll and refresh.
 */
using ISOTextEditor;
using ISOTextEditor.Renderers.SingleChannelEditor;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.ISOPlot
{
    public partial class ISOPlotTextEditor : SingleChannelISOEditorBase
    {

        private HighlightLinesBackgroundRenderer rendrerHighlightLines;
        private HighlightSimulationLinesBackgroundRenderer _rendrerHighlightSimulationLines;

        public ISOPlotTextEditor()
        {
        }


        public void HighlightSimulatedLine(List<int> _Lines)
        {
            var Lines = new List<int>();
            foreach (var line in _Lines)
            {
                if (line <= 0)
                    continue;
                Lines.Add(line);
            }

            if (Lines.Count > 0)
                this.ScrollToLine(Lines.First());

            if (_rendrerHighlightSimulationLines != null)
            {
                this._rendrerHighlightSimulationLines.HighlightedLines = Lines;
            }

            this.EditorParentForm.Refresh();

        }

        public void HighLightLines(List<int> _Lines, bool _ScrollToFirst = true)
        {
            // Copies the caller's list unfiltered, unlike HighlightSimulatedLine, which drops
            // non-positive numbers.
            List<int> Lines = new List<int>();

            foreach (int Line in _Lines)
            {
                Lines.Add(Line);
            }

            if (_ScrollToFirst && Lines.Count > 0)
            {
                this.ScrollToLine(Lines.First());
            }

            if (rendrerHighlightLines != null)
            {
                this.rendrerHighlightLines.HighlightedLines = Lines;
            }

            this.EditorParentForm.Refresh();

        }


        protected override void InitializeEditor()
        {
            _rendrerHighlightSimulationLines = new HighlightSimulationLinesBackgroundRenderer(this.GetDocument());

            this.GetTextArea().TextView.BackgroundRenderers.Add(_rendrerHighlightSimulationLines);

            rendrerHighlightLines = new HighlightLinesBackgroundRenderer(this.GetDocument());

            this.GetTextArea().TextView.BackgroundRenderers.Add(rendrerHighlightLines);


        }
    }


}
