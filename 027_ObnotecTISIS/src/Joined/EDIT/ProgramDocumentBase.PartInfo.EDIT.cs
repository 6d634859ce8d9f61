// Names the search dialog and part-info pages call on a program document.
using System.Linq;
using ICSharpCode.AvalonEdit.Document;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private string m_CommentForMachine;
        private string m_CommentForManufacturingReport;

        /// <summary>The text of the first channel of the program shown in the editor.</summary>
        public TextDocument TextDocument
        {
            get { return SelectedProgramViewModel?.ProgramEditors?.FirstOrDefault()?.Text; }
        }

        /// <summary>The comment of the part sent to the machine, shown on the general page.</summary>
        public string CommentForMachine
        {
            get { return m_CommentForMachine; }
            set
            {
                m_CommentForMachine = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The comment of the part printed in the manufacturing report, shown on the general page.</summary>
        public string CommentForManufacturingReport
        {
            get { return m_CommentForManufacturingReport; }
            set
            {
                m_CommentForManufacturingReport = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Sends the document to a machine (<see cref="ShowTransferDialog"/>).</summary>
        public void Transfer()
        {
            ShowTransferDialog();
        }

        /// <summary>Gives every program of the part the name and comment of the first one.</summary>
        public void SetSameProgramNameAndComment()
        {
            var lPrograms = File?.Programs;
            if (lPrograms == null || lPrograms.Count == 0)
                return;
            foreach (var lProgram in lPrograms.Skip(1))
            {
                lProgram.Name = lPrograms[0].Name;
                lProgram.Comment = lPrograms[0].Comment;
            }
        }
    }
}
