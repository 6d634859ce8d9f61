using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.SuccessionGraph
{
    // The names under which the main program's succession graph and PTO document read the saved graph.
    public partial class ProgramSuccessionGraph
    {
        /// <summary>The start node (<see cref="StartNode"/>).</summary>
        [XmlIgnore]
        public Node RootNode
        {
            get { return StartNode; }
            set { StartNode = value; }
        }

        /// <summary>The program nodes (<see cref="ProgramNodes"/>).</summary>
        [XmlIgnore]
        public List<Node> Nodes => ProgramNodes;

        /// <summary>The program nodes the graph is built on (<see cref="ProgramNodes"/>).</summary>
        [XmlIgnore]
        public List<Node> MainNodes => ProgramNodes;

        /// <summary>The links (<see cref="ProgramLinks"/>).</summary>
        [XmlIgnore]
        public List<Link> Links => ProgramLinks;
    }
}
