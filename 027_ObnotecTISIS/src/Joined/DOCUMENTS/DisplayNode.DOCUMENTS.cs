using System.Collections.Generic;
using ISOTextEditor;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;

namespace Obnotec.TISIS.Views.EditionView.CriticalPathNode
{
    /// <summary>
    /// Names under which the document analyzer builds the critical path graph of display nodes.
    /// </summary>
    public partial class DisplayNode
    {
        /// <summary>The nodes that follow this one (<see cref="NodeBase.ChildNodes"/>).</summary>
        public List<NodeBase> _LeftNode
        {
            get { return this.ChildNodes; }
        }

        /// <summary>The synchronized step of the node (<see cref="SynchroStep"/>).</summary>
        public ProgramEditor.SynchronizedStep _Step
        {
            get { return this.SynchroStep; }
            set { this.SynchroStep = value; }
        }

        /// <summary>The synchronization of the node (<see cref="Synchronization"/>).</summary>
        public SynchronizationBase _Synchro
        {
            get { return this.Synchronization; }
            set { this.Synchronization = value; }
        }
    }
}
