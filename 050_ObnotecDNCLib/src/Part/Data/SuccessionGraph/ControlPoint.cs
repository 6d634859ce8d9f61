/*
 * A point whose X and Y coordinates are both written as XML attributes.
 */
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.SuccessionGraph
{
    public class ControlPoint
    {
        [XmlAttribute]
        public double X { get; set; }

        [XmlAttribute]
        public double Y { get; set; }
    }
}
