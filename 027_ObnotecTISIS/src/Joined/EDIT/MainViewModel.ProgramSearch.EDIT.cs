// The sub-program document window's transfer button asks the main view model for
// its program search command: it opens the transfer window of the current sub-program document,
// where the program is sent to a machine (SubProgramEditorDocument.ShowTransferDialog).
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The command that sends the current sub-program to a machine.</summary>
        public ProgramSearchCommand GetSearchCommand()
        {
            return new ProgramSearchCommand(this);
        }
    }

    /// <summary>Sends the current sub-program document of the main view model to a machine.</summary>
    public sealed class ProgramSearchCommand
    {
        private readonly MainViewModel m_MainViewModel;

        public ProgramSearchCommand(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        /// <summary>Opens the transfer window of the current sub-program document (nothing when the current document is not one).</summary>
        public void SearchProgramCommand()
        {
            SubProgramEditorDocument lDocument = m_MainViewModel.GetCurrentDocumentTisisOrDefault() as SubProgramEditorDocument;
            if (lDocument != null)
                lDocument.ShowTransferDialog();
        }
    }
}
