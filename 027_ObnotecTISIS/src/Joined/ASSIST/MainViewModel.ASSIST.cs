// The assistant window asks the main view model to close the assistant of its document (Escape key).
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>Closes the assistant window of the document; nothing without a document.</summary>
        public void CloseAssistantWindow(ProgramDocumentBase _Document)
        {
            _Document?.AssistantDockPaneClose(false);
        }
    }
}
