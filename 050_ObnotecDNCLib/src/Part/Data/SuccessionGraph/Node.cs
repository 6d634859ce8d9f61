/*
 * A program number placed at an X, Y position, with all three values written as XML attributes.
 */
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.SuccessionGraph
{
    public partial class Node
    {
        [XmlAttribute]
        public double X { get; set; }

        [XmlAttribute]
        public double Y { get; set; }

        [XmlAttribute]
        public int ProgramNumber { get; set; }
    }
}
