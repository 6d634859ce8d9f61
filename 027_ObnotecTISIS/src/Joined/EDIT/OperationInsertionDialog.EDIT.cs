// Names the edition view's CAM import gives the operation insertion
// dialog, joined to the dialog's own properties.
using System.Collections.ObjectModel;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.CAM
{
    public partial class OperationInsertionDialog
    {
        private ProgramDocumentBase m_Document;

        /// <summary>The channel editor the operation goes into (<see cref="ProgramEditor"/>).</summary>
        public ProgramEditor IncomingProgramEditor
        {
            get { return ProgramEditor; }
            set { ProgramEditor = value; }
        }

        /// <summary>The operations offered as insertion place (<see cref="Operations"/>).</summary>
        public ObservableCollection<Operation> SourceOperations
        {
            get { return Operations; }
            set { Operations = value; }
        }

        /// <summary>The document the operation is inserted into.</summary>
        public ProgramDocumentBase Document
        {
            get { return m_Document; }
            set
            {
                m_Document = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Before or after the chosen operation (<see cref="InsertionLocation"/>).</summary>
        public EnumInsertionLocation SelectedTargetLocation
        {
            get { return InsertionLocation; }
            set { InsertionLocation = value; }
        }

        /// <summary>The operation chosen as insertion place (<see cref="SelectedOperation"/>).</summary>
        public Operation CurrentOperation
        {
            get { return SelectedOperation; }
            set { SelectedOperation = value; }
        }
    }
}
