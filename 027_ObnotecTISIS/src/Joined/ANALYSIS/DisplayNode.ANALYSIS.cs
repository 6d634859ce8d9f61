using ISOTextEditor;

namespace Obnotec.TISIS.Views.EditionView.CriticalPathNode
{
    /// <summary>
    /// Links the document analyzer clears before each walk of the critical path graph.
    /// </summary>
    public partial class DisplayNode
    {
        /// <summary>The active node that blocks this node in the current walk.</summary>
        public DisplayNode BlockActiveNode { get; set; }

        /// <summary>The editor whose step blocks this node in the current walk.</summary>
        public ProgramEditor BlockEditor { get; set; }
    }
}
