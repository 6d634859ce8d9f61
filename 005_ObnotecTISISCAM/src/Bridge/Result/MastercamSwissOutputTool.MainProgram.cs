using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    /// <summary>
    /// The tool data the edition view prints beside an inserted operation: number and index of
    /// the tool, its family and description, its offset and the offset variant.
    /// </summary>
    public partial class MastercamSwissOutputTool
    {
        [XmlAttribute(AttributeName = "NUMBER")]
        public int Number { get; set; }

        [XmlAttribute(AttributeName = "INDEX")]
        public int Index { get; set; }

        [XmlElement(ElementName = "FAMILY")]
        public string Family { get; set; } = "";

        [XmlElement(ElementName = "DESCRIPTION")]
        public string Description { get; set; } = "";

        [XmlElement(ElementName = "OFFSET")]
        public string Offset { get; set; } = "";

        /// <summary>Offset variant; null when the element is absent.</summary>
        [XmlElement(ElementName = "VARIANT")]
        public string Variant { get; set; }
    }

    /// <summary>The TSPK (tool spindle) of an operation: its number, master and drive indices.</summary>
    public class MastercamSwissOutputTspk
    {
        [XmlAttribute(AttributeName = "NUMBER")]
        public int Number { get; set; }

        [XmlAttribute(AttributeName = "MASTER_INDEX")]
        public int MasterIndex { get; set; }

        [XmlAttribute(AttributeName = "DRIVE_INDEX")]
        public int DriveIndex { get; set; }
    }
}
