// The part-info view reads and sets the assistant a generic assistant control
// shows under this name; joined to ISOAssistant.
using Obnotec.TISIS.ISOAssistant;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    public partial class GenericISOAssistantControl
    {
        /// <summary>The assistant the control shows (<see cref="ISOAssistant"/>).</summary>
        public ISOAssistantBase ISOAssistantBase
        {
            get { return ISOAssistant; }
            set { ISOAssistant = value; }
        }
    }
}
