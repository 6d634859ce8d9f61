using static ISOTextEditor.ProgramEditor;
using ISOTextEditor.Synchronizer.MultiChannel;
using System.Collections.Generic;
using static ISOTextEditor.Synchronizer.MultiChannel.SynchronizationBase;
using ISOTextEditor;

namespace Obnotec.TISIS.Views.EditionView.CriticalPathNode
{
    /// <summary>
    /// One node of the synchronization graph, pairing a synchronization operation with its step and
    /// linking to the nodes that follow it.
    /// </summary>
    public class Node
    {
        public Node()
        {
            // Only ChildNodes starts as an empty list, so a leaf has zero children; CriticalPath
            // and LongestPath stay null until assigned.
            ChildNodes = new List<Node>();
        }

        /// <summary>
        /// Get operacion sinc de nodo
        /// </summary>
        public SynchronizationBase Synchronization { get; set; }

        /// <summary>
        /// Get childNodes 
        /// </summary>
        public List<Node> ChildNodes { get; set; }

        /// <summary>
        /// Get critical path
        /// </summary>
        public List<Node> CriticalPath { get; set; }

        /// <summary>
        /// Get longest path with the max duration
        /// </summary>
        public List<Node> LongestPath { get; set; }

        /// <summary>
        /// Get critical path duration
        /// </summary>
        public double CriticalPathDuration { get; set; }

        /// <summary>
        /// Operation synchro step
        /// </summary>
        public SynchronizedStep SynchroStep { get; set; }
    }
}
