// The document view listens to the succession view's requests to open a program
// under this name; joined to EditProgramEvent.
using Obnotec.TISIS.Controls.SuccessionEditor;

namespace Obnotec.TISIS.Views.SuccessionView
{
    public partial class SuccessionMainView
    {
        /// <summary>Raised when a program must be opened for editing (<see cref="EditProgramEvent"/>).</summary>
        public event EditProgramHandler RequestOpenDocumentWithCustomChoice
        {
            add { EditProgramEvent += value; }
            remove { EditProgramEvent -= value; }
        }
    }
}
