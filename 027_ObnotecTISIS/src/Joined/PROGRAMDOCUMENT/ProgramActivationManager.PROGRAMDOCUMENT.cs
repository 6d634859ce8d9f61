// What the program document's "activate on machine" (ProgramDocumentBase.ShowPrintDialog.cs
// ActivateOnMachine) reaches on the NC controller service: the service's program activation manager
// (none without a local controller), asking it to activate the document's program (the controller's
// transfer check, its message being the proposition shown on failure) and launching the transfer and
// activation of the part on the machine (NCController.TransferAndActivateProgramAsync).
using System.Threading.Tasks;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Services.Focas
{
    /// <summary>Activates documents' programs on one NC controller.</summary>
    public class ProgramActivationManager
    {
        private readonly NCController m_Controller;

        public ProgramActivationManager(NCController _Controller)
        {
            m_Controller = _Controller;
        }

        /// <summary>True when the controller is ready to take the program's part; otherwise <paramref name="_Proposition"/> says why.</summary>
        public bool ActivateProgram(DocumentProgram _Program, out string _Proposition)
        {
            return m_Controller.CheckTransferReady(_Program.PartFile, out _Proposition);
        }

        /// <summary>Transfers the program's part to the machine again and activates it (a started task).</summary>
        public Task LaunchRegisterAgain(DocumentProgram _Program)
        {
            return m_Controller.TransferAndActivateProgramAsync(_Program.PartFile);
        }
    }

    public partial class NCControllerService
    {
        /// <summary>The activation manager of the local controller (null without a local controller).</summary>
        public ProgramActivationManager ProgramActivationManager
        {
            get { return LocalController != null ? new ProgramActivationManager(LocalController) : null; }
        }
    }
}

