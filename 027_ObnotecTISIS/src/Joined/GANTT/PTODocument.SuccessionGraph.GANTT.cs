using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>Whether the sand-station mode of the document is on; while it is, the succession graph leaves its node styles as they are.</summary>
        public bool IsPosteSablesEnabled { get; set; }

        /// <summary>The document the succession graph edits: this document (its programs, links and command history).</summary>
        public PTODocument SuccessionDocument => this;

        /// <summary>True while the document's command history has a transaction open.</summary>
        public bool IsInTransaction()
        {
            return CommandManager != null && CommandManager.IsInTransaction();
        }

        /// <summary>Restores a program as the machine template gives it (<see cref="RetrieveProgramFromTemplate"/>).</summary>
        public void RestoreProgram(Program _Program)
        {
            RetrieveProgramFromTemplate(_Program);
        }
    }
}
