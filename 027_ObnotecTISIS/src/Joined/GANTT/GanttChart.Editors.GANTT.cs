// Names the gantt control and its elements read on the chart, on the steps of
// the editors and on the part's machine data, joined to the declared members.
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    public partial class GanttChart
    {
        /// <summary>
        /// Gives the editors of the view back their own look when the chart is detached: each text view
        /// is drawn again, without the lines and caret highlight the chart left on it.
        /// </summary>
        public void RestoreChangedLinesColorAndHighlight()
        {
            if (EditionView == null || EditionView.EditorList == null || EditionView.EditorList.Editors == null)
                return;
            foreach (ProgramEditor editor in EditionView.EditorList.Editors)
            {
                if (editor.Editor != null && editor.Editor.TextArea != null && editor.Editor.TextArea.TextView != null)
                    editor.Editor.TextArea.TextView.Redraw();
            }
        }
    }

    internal static class GanttChartNames
    {
        extension(ProgramEditor.SynchronizedStep _Step)
        {
            /// <summary>The editor (channel) the step stands in: the editor of the synchronizations bounding it.</summary>
            public ProgramEditor Channel
            {
                get
                {
                    if (_Step.StartSynchronization != null && _Step.StartSynchronization.ProgramEditor != null)
                        return _Step.StartSynchronization.ProgramEditor;
                    return _Step.EndSynchronization == null ? null : _Step.EndSynchronization.ProgramEditor;
                }
            }
        }

        extension(PartInfos _Infos)
        {
            /// <summary>The id of the part's machine: its DNC machine type.</summary>
            public int Id => (int)_Infos.MachineType;
        }
    }
}
