using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    /// <summary>
    /// The members the edition view reads on an operation it inserts: its name, tool, spindle,
    /// TSPK and the offset-holder, direction and speed (RPM) settings with their values and
    /// variants. Variants stay null when absent (the view prints a "missing" text then).
    /// </summary>
    public partial class MastercamSwissOutputOperation
    {
        /// <summary>The name of the operation (<see cref="Label"/>).</summary>
        [XmlIgnore]
        public string Name
        {
            get { return Label; }
            set { Label = value; }
        }

        [XmlElement(ElementName = "TOOL")]
        public MastercamSwissOutputTool Tool { get; set; } = new MastercamSwissOutputTool();

        [XmlAttribute(AttributeName = "SPINDLE")]
        public int Spindle { get; set; }

        /// <summary>The spindle index of the operation (<see cref="Spindle"/>).</summary>
        [XmlIgnore]
        public int SpindleIndex
        {
            get { return Spindle; }
            set { Spindle = value; }
        }

        [XmlElement(ElementName = "TSPK")]
        public MastercamSwissOutputTspk Tspk { get; set; } = new MastercamSwissOutputTspk();

        [XmlAttribute(AttributeName = "OFFSET_HOLDER")]
        public int OffsetHolder { get; set; }

        [XmlElement(ElementName = "OFFSET_HOLDER_VALUE")]
        public string OffsetHolderValue { get; set; } = "";

        [XmlElement(ElementName = "OFFSET_HOLDER_VARIANT")]
        public string OffsetHolderVariant { get; set; }

        [XmlAttribute(AttributeName = "DIRECTION")]
        public int Direction { get; set; }

        [XmlElement(ElementName = "DIRECTION_VALUE")]
        public string DirectionValue { get; set; } = "";

        [XmlElement(ElementName = "DIRECTION_VARIANT")]
        public string DirectionVariant { get; set; }

        [XmlAttribute(AttributeName = "RPM")]
        public int RPM { get; set; }

        [XmlElement(ElementName = "RPM_VALUE")]
        public string RPMValue { get; set; } = "";

        [XmlElement(ElementName = "RPM_SURFACE")]
        public string RPMSurface { get; set; } = "";

        [XmlElement(ElementName = "RPM_VARIANT")]
        public string RPMVariant { get; set; }
    }
}
