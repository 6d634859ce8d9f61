// Names the edition view's CAM insertion code reads on a CAM project document and
// on an insertion request.
using Obnotec.TISIS.CAM.Project;

namespace Obnotec.TISIS.Document
{
    public partial class CAMProjectDocument
    {
        /// <summary>The document's CAM project (<see cref="Project"/>).</summary>
        public CAMProject CAMProject => Project;

        /// <summary>Marks the document modified after the view rewrote its programs (<see cref="ForceModified"/>).</summary>
        public void SetModified()
        {
            ForceModified();
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class ComplexOperationInsertionRequest
    {
        /// <summary>The request goes to a channel editor (one with a channel).</summary>
        public bool HasChannel => ProgramEditor?.ProgramChannel != null;

        /// <summary>The request carries an operation, whose id gives the operation number written.</summary>
        public bool HasOperationNumber => MastercamSwissOutputOperation != null;
    }
}
