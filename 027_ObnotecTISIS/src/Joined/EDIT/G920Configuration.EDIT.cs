// The edition menu bar and edition view open the G920 dialog under these names:
// the document and editor it is prepared for, and the operation number and zoom code it returns.
using ISOTextEditor;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public partial class G920Configuration
    {
        private PTODocument m_EditorDocument;

        /// <summary>The document the dialog edits the operation for.</summary>
        public void SetEditorContext(PTODocument _Document)
        {
            m_EditorDocument = _Document;
        }

        /// <summary>Prepares the dialog's axes and spindles for the document and editor (<see cref="PrepareG920Elements"/>).</summary>
        public void SetTargetCodeBloc(ProgramDocumentBase _Document, ISOProgramEditor _Editor)
        {
            PrepareG920Elements(_Document ?? m_EditorDocument, _Editor);
        }

        /// <summary>The operation number of the marker (the operation the user typed).</summary>
        public string OperationNumber => OperationName;

        /// <summary>The zoom code of the marker (the G920 configuration line the dialog built).</summary>
        public string ZoomCode => ConfigurationG920;

        /// <summary>The machine editor the operation is created for.</summary>
        public MachineEditor MachineEditor { get; set; }

        /// <summary>The technological cycle chosen for the new machine step (the configuration line the dialog built).</summary>
        public string SelectedTechnologicalCycleType => ConfigurationG920;

        /// <summary>Prepares the dialog for a new machine step of the document, in the editor the gantt editor adds it to.</summary>
        public void SetGanttEditor(ProgramDocumentBase _Document, Obnotec.TISIS.Views.EditionView.EditionGanttEditor _GanttEditor)
        {
            PrepareG920Elements(_Document, _GanttEditor?.IsoProgramEditor);
        }

        /// <summary>An error message for the edition the dialog ends with (empty when none).</summary>
        public string EditionError { get; set; }
    }
}
