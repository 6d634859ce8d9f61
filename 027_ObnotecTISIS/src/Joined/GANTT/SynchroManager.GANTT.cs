using ISOTextEditor;
using ISOTextEditor.Synchronizer.MultiChannel;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    /// <summary>
    /// The gantt's access to the synchronizations of an edition view: the multi-channel editor whose
    /// channel editors hold them (Project), the document's machine, the selection of a
    /// synchronization (the caret goes to its line) and the request to synchronize the editors again
    /// after a text change (Prepared).
    /// </summary>
    public class SynchroManager
    {
        private readonly IEditionView m_View;

        public SynchroManager(IEditionView _View)
        {
            m_View = _View;
        }

        /// <summary>The multi-channel editor of the view (its ProgramEditors are the channel editors).</summary>
        public ISOProgramEditor Project => m_View?.ISOProgramEditor;

        /// <summary>The machine of the view's document.</summary>
        public Obnotec.TISIS.Database.MachineBase Machine => m_View?.Document?.Machine;

        /// <summary>Puts the caret of the synchronization's editor on the synchronization's line and shows it.</summary>
        public void SelectSynchronization(SynchronizationBase _Synchronization)
        {
            ProgramEditor editor = _Synchronization?.ProgramEditor;
            if (editor == null || editor.Document == null)
                return;
            int line = _Synchronization.LineNumber;
            if (line < 1 || line > editor.Document.LineCount)
                return;
            editor.CaretOffset = editor.Document.GetLineByNumber(line).Offset;
            editor.ScrollToLine(line);
        }

        /// <summary>Asks the multi-channel editor to synchronize its channel editors again.</summary>
        public void Prepared()
        {
            Project?.ForceSynchronization();
        }
    }

    public partial interface IEditionView
    {
        /// <summary>The view's synchronization access (<see cref="AdvancedGantt.SynchroManager"/>).</summary>
        SynchroManager SynchroManager => new SynchroManager(this);
    }

    public partial class GanttChart
    {
        /// <summary>The edition view the chart is shown in (the chart's host control).</summary>
        public IEditionView Control => EditionView;
    }
}
