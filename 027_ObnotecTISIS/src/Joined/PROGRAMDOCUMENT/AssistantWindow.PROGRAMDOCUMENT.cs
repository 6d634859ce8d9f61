// The program document gives its assistant window the document under the name Program
// (ProgramDocumentBase.ISOAssistants.cs ShowAssistantWindow); the window reads its document from its DataContext.
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    public partial class AssistantWindow
    {
        /// <summary>The document the window assists (its DataContext, <see cref="Document"/>).</summary>
        public ProgramDocumentBase Program
        {
            get { return this.Document; }
            set { this.DataContext = value; }
        }
    }
}
