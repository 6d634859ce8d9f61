// Names the program document's open/save code reads and writes.
using System.Collections.Generic;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public partial class ProgramDocument
    {
        /// <summary>
        /// Shared flag of the file version conversion question: set while the question is shown,
        /// cleared again when the user agrees to convert.
        /// </summary>
        private static bool ShowErrorInvalidFileVersion;

        private readonly Dictionary<int, ProgramViewModel> m_CurrentMachineViewModels = new Dictionary<int, ProgramViewModel>();

        /// <summary>The program view model of each machine slot (slot 0 = <see cref="CurrentProgramViewModel"/>).</summary>
        public Dictionary<int, ProgramViewModel> CurrentMachineViewModels
        {
            get { return m_CurrentMachineViewModels; }
        }

        /// <summary>Revision of the stored program (<see cref="PersistenceInfo.Revision"/>).</summary>
        public int CurrentRevision
        {
            get { return CurrentPersistenceInfo.Revision; }
            set { CurrentPersistenceInfo.Revision = value; }
        }
    }
}
