using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>The program view models of the PTO document (<see cref="ProgramDocumentBase.ProgramViewModels"/>).</summary>
        public ObservableCollection<ProgramViewModel> Programs_VM
        {
            get { return ProgramViewModels; }
        }

        /// <summary>The view model of the document's principal program (<see cref="ProgramDocumentBase.MainProgramViewModel"/>).</summary>
        public ProgramViewModel PrincipalProgram
        {
            get { return MainProgramViewModel; }
            set { MainProgramViewModel = value; }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The machine of the document (<see cref="DocumentBase.Machine"/>).</summary>
        public MachineBase MachineBase
        {
            get { return this.Machine; }
        }
    }
}

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        /// <summary>The program of the view model (<see cref="Program"/>).</summary>
        public Program Data
        {
            get { return this.Program; }
            set { this.Program = value; }
        }
    }
}
