/*
 * Describes tools and their geometries for XML serialization. Each tool carries its attachment
 * point, number and type as attributes, and nests TOOL_GEOMETRY entries inside GEOMETRY_LIST. Each
 * geometry holds a number, X, Y, Z, XB, a radius and a quadrant, all as attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    public class MastercamSwissConfigTool
    {
        public MastercamSwissConfigTool()
        {
            // An empty string rather than null makes the serializer still write TOOL_TYPE as an
            // attribute.
            ToolType = "";
            Geometries = new List<MastercamSwissConfigToolGeometry>();
        }

        [XmlAttribute(AttributeName = "ATTACHMENT_POINT")]
        public Int32 AttachmentPoint { get; set; }

        [XmlAttribute(AttributeName = "TOOL_NUMBER")]
        public Int32 ToolNumber { get; set; }

        [XmlAttribute(AttributeName = "TOOL_TYPE")]
        public String ToolType { get; set; }

        [XmlArray(ElementName = "GEOMETRY_LIST")]
        [XmlArrayItem(ElementName = "TOOL_GEOMETRY")]
        public List<MastercamSwissConfigToolGeometry> Geometries { get; set; }
    }

    public class MastercamSwissConfigToolGeometry
    {
        /// <summary>
        /// The serializer needs this parameterless constructor, and attributes missing from the XML
        /// leave their numeric properties at zero.
        /// </summary>
        public MastercamSwissConfigToolGeometry()
        {
        }

        [XmlAttribute(AttributeName = "GEOMETRY_NUMBER")]
        public Int32 GeometryNumber { get; set; }

        [XmlAttribute(AttributeName = "X")]
        public Double X { get; set; }

        [XmlAttribute(AttributeName = "Y")]
        public Double Y { get; set; }

        [XmlAttribute(AttributeName = "Z")]
        public Double Z { get; set; }

        [XmlAttribute(AttributeName = "XB")]
        public Double XB { get; set; }

        [XmlAttribute(AttributeName = "RADIUS")]
        public Double Radius { get; set; }

        [XmlAttribute(AttributeName = "QUADRANT")]
        public Int32 Quadrant { get; set; }
    }
}
