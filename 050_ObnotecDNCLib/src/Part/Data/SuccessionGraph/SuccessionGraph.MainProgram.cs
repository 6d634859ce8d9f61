// The names under which the PTO document restores the positions of the
// succession graph from the stored ones: a node's program (by number), position and centre, the
// graph's optimal node (its start node), a link's pivots (start and end points) and control points,
// and the test that two links join the same programs on the same event.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.SuccessionGraph
{
    /// <summary>The program a node stands for, by its number.</summary>
    public class NodeProgramReference
    {
        public int Number { get; set; }
    }

    public partial class Node
    {
        /// <summary>The node's program; null when the node stands for no program (number 0 or less).</summary>
        [XmlIgnore]
        public NodeProgramReference NodeProgram
        {
            get { return ProgramNumber > 0 ? new NodeProgramReference { Number = ProgramNumber } : null; }
        }

        /// <summary>The node's position (X, Y).</summary>
        [XmlIgnore]
        public ControlPoint Position
        {
            get { return new ControlPoint { X = X, Y = Y }; }
            set { X = value.X; Y = value.Y; }
        }

        /// <summary>The centre of the node as drawn.</summary>
        [XmlIgnore]
        public ControlPoint Center { get; set; } = new ControlPoint();

        /// <summary>The kind of node: the start node of a graph, or a program node.</summary>
        [XmlIgnore]
        public string NodeType
        {
            get { return ProgramNumber > 0 ? "Program" : "Start"; }
        }
    }

    public partial class Link
    {
        [XmlIgnore]
        public ControlPoint PivotPositionA
        {
            get { return StartPoint; }
            set { StartPoint = value; }
        }

        [XmlIgnore]
        public ControlPoint PivotPositionB
        {
            get { return EndPoint; }
            set { EndPoint = value; }
        }

        [XmlIgnore]
        public List<ControlPoint> Points
        {
            get { return ControlPoints; }
        }

        public void SetPoints(List<ControlPoint> _Points)
        {
            ControlPoints = _Points == null ? new List<ControlPoint>() : new List<ControlPoint>(_Points);
        }

        /// <summary>True when the other link joins the same programs on the same event.</summary>
        public bool GetIsEqual(Link _Other)
        {
            return _Other != null && _Other.OriginProgram == OriginProgram && _Other.DestinationProgram == DestinationProgram && _Other.SuccessionEvent == SuccessionEvent;
        }
    }

    public partial class ProgramSuccessionGraph
    {
        /// <summary>The node the succession starts from (<see cref="StartNode"/>).</summary>
        [XmlIgnore]
        public Node OptimalNode
        {
            get { return StartNode; }
        }
    }
}
