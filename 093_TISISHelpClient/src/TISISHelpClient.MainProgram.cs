// The main program sends its help requests as SendHelpCommand(data): the client's Help.
using TISIS.Help.Communication;

namespace TISIS.Help.Client
{
    public partial class TISISHelpClient
    {
        /// <summary>Shows the help for the given data; null asks for the help without a document context (Help).</summary>
        public void SendHelpCommand(HelpData? _HelpData)
        {
            Help(_HelpData);
        }
    }
}
