/*
 * A serializable graph with a start node, a list of program nodes and a list of links, each list
 * inside its own wrapper element; the constructor starts both lists empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.SuccessionGraph
{
    public partial class ProgramSuccessionGraph
    {
        public ProgramSuccessionGraph()
        {
            ProgramNodes = new List<Node>();
            ProgramLinks = new List<Link>();
        }

        [XmlElement]
        public Node StartNode { get; set; }

        [XmlArray("ProgramNodes")]
        [XmlArrayItem("ProgramNode")]
        public List<Node> ProgramNodes { get; set; }

        [XmlArray("ProgramLinks")]
        [XmlArrayItem("ProgramLink")]
        public List<Link> ProgramLinks { get; set; }
    }
}
