using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Names under which the program document reads its file name, part file and current program view model.
    /// </summary>
    public partial class ProgramDocument
    {
        /// <summary>The document's file name (<see cref="DocumentBase.FileName"/>).</summary>
        public string CurrentFileName
        {
            get { return FileName; }
            set { FileName = value; }
        }

        /// <summary>The document's part file (<see cref="ProgramDocumentBase.File"/>).</summary>
        public PartFile ProgramFile
        {
            get { return File; }
            set { File = value; }
        }

        /// <summary>The program view model being edited (<see cref="ProgramDocumentBase.SelectedProgramViewModel"/>).</summary>
        public ProgramViewModel CurrentProgramViewModel
        {
            get { return SelectedProgramViewModel; }
            set { SelectedProgramViewModel = value; }
        }
    }
}
