// What the program document does with the machine copy after a save, and the
// session flag it sets on the transfer window.
namespace Obnotec.TISIS.Document
{
    /// <summary>How a saved file is transferred to the machine.</summary>
    public enum TransferOptions
    {
        /// <summary>Overwrite the program on the machine.</summary>
        Overwrite,
        /// <summary>Ask the user.</summary>
        Ask,
        /// <summary>Create a new program on the machine.</summary>
        Create
    }
}

namespace Obnotec.TISIS.Controls.Transfer
{
    public partial class TransferProgramWindow
    {
        /// <summary>True when the window transfers a default template as a session parameter file.</summary>
        public bool IsSessionTransfer { get; set; }
    }
}
