// The document's ISO assistants as SetDiameterValue (ProgramDocumentBase.SetMachine.cs) looks up
// the extended axis assistant among them: the assistants of the document (Assistants).
using System.Collections.ObjectModel;
using Obnotec.TISIS.ISOAssistant;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The ISO assistants of the document (<see cref="Assistants"/>).</summary>
        public ObservableCollection<ISOAssistantBase> ISOAssistant => Assistants;
    }
}
