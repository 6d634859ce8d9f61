/*
 * Maps a tool element whose integer and boolean settings are XML attributes, and in which each
 * repeated Geometry child becomes one entry in Geometries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    public partial class TTFTXTool
    {
        [XmlAttribute]
        public int Number { get; set; }
        [XmlAttribute]
        public int Article { get; set; }
        [XmlAttribute]
        public int FixationPoint { get; set; }
        [XmlAttribute]
        public int Identifier { get; set; }
        [XmlAttribute]
        public int Position { get; set; }
        /// <summary>
        /// The attribute follows XML boolean syntax, so "true", "false", "1" and "0" are accepted
        /// and other text fails deserialization.
        /// </summary>
        [XmlAttribute]
        public bool WithPresetter { get; set; }
        [XmlElement("Geometry")]
        public List<TTFTXGeometry> Geometries { get; set; }

        public TTFTXTool()
        {
        }
    }
}
