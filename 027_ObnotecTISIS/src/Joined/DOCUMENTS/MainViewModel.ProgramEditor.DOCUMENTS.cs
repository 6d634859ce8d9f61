using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS
{
    /// <summary>
    /// What the programming error list asks of the application: the opened documents and showing
    /// the editor of a program of a document.
    /// </summary>
    public partial class MainViewModel
    {
        /// <summary>The opened documents (<see cref="Documents"/>).</summary>
        public ObservableCollection<DocumentBase> DocBaseConteners
        {
            get { return this.Documents; }
        }

        /// <summary>Shows the edition view of the document with the given program selected.</summary>
        public void OpenProgramEditor(ProgramDocumentBase _Document, Program _Program)
        {
            this.ShowEditionView(_Document, _Program);
        }

        /// <summary>Shows the edition view of the document with the program of this name selected.</summary>
        public void OpenProgramEditor(ProgramDocumentBase _Document, string _ProgramName)
        {
            if (_Document == null)
                return;
            ProgramViewModel programViewModel = _Document.ProgramViewModels.FirstOrDefault(p => p.Program != null && p.Program.Name == _ProgramName);
            this.ShowEditionView(_Document, programViewModel == null ? null : programViewModel.Program);
        }
    }
}
