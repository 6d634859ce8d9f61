/*
 * A serializable link between two program numbers for a succession event, with a start point, an
 * end point and control points inside a ControlPoints wrapper element; the constructor starts that
 * list empty, never null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.SuccessionGraph
{
    public partial class Link
    {
        public Link()
        {
            ControlPoints = new List<ControlPoint>();
        }

        [XmlAttribute]
        public int OriginProgram { get; set; }

        [XmlAttribute]
        public int DestinationProgram { get; set; }

        [XmlAttribute]
        public EnumSuccessionEvent SuccessionEvent { get; set; }

        [XmlElement]
        public ControlPoint StartPoint { get; set; }

        [XmlElement]
        public ControlPoint EndPoint { get; set; }

        [XmlArray("ControlPoints")]
        [XmlArrayItem("ControlPoint")]
        public List<ControlPoint> ControlPoints { get; set; }
    }
}
