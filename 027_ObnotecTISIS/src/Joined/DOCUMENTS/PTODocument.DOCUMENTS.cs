using System.Collections.ObjectModel;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>The program view models of the PTO document (<see cref="ProgramDocumentBase.ProgramViewModels"/>).</summary>
        private ObservableCollection<ProgramViewModel> _ProgramsViewModel
        {
            get { return ProgramViewModels; }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>The PTO file of the document, its template (<see cref="DocumentBase.FileName"/>).</summary>
        public string TemplateName
        {
            get { return this.FileName; }
        }

        /// <summary>The document's part as one work space (<see cref="ProgramDocumentBase.Program"/>).</summary>
        public DocumentProgram OBJECT
        {
            get { return this.Program; }
        }
    }
}
