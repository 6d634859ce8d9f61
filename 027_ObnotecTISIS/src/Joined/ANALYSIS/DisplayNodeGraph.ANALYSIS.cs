// Names under which the document analyzer walks the graph of display nodes when it
// numbers the operations (UpdateOperationsColumn) and computes the part time.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;

namespace Obnotec.TISIS.Views.EditionView.CriticalPathNode
{
    public partial class DisplayNode
    {
        /// <summary>The synchronized step of the node (<see cref="SynchroStep"/>).</summary>
        public ProgramEditor.SynchronizedStep SynchronizedStep
        {
            get { return this.SynchroStep; }
            set { this.SynchroStep = value; }
        }

        /// <summary>The synchronized step of the node (<see cref="SynchroStep"/>).</summary>
        public ProgramEditor.SynchronizedStep Source => this.SynchroStep;

        /// <summary>True for a node that stands for a step of a program (not the start or end node).</summary>
        public bool IsActive => this.SynchroStep != null;

        /// <summary>The operations of the node's step (none for the start and end nodes).</summary>
        public ObservableCollection<Operation> Operations => this.SynchroStep?.Operations ?? new ObservableCollection<Operation>();

        /// <summary>
        /// The display nodes reached from this node, breadth first, each once; the children of
        /// <paramref name="_Last"/> are not walked.
        /// </summary>
        public IEnumerable<DisplayNode> GetChildrenAndAllChildren(DisplayNode _Last)
        {
            var visited = new HashSet<NodeBase> { this };
            var queue = new Queue<NodeBase>();
            queue.Enqueue(this);
            while (queue.Count > 0)
            {
                NodeBase node = queue.Dequeue();
                if (node == _Last || node.ChildNodes == null)
                    continue;
                foreach (NodeBase child in node.ChildNodes)
                {
                    if (child == null || !visited.Add(child))
                        continue;
                    if (child is DisplayNode displayNode)
                        yield return displayNode;
                    queue.Enqueue(child);
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using Obnotec.TISIS.Views.EditionView.CriticalPathNode;

    public partial class DocumentAnalyzer
    {
        /// <summary>The display graph from the start to the end node (<see cref="CreatePath"/>).</summary>
        private List<DisplayNode> CreateDisplayNodes(DisplayNode _Start, DisplayNode _End,
            Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            return CreatePath(_Start, _End, _SynchronizedSteps, _ProgramEditors);
        }
    }
}
