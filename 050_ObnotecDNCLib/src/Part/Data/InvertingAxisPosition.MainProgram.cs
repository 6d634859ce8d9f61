using System.Xml.Serialization;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The names under which the geometry template (027 ToolGeometryTemplate) reads the inverted
    /// axis (AxisDirection) and whether it is inverted (InvertingPosition).
    /// </summary>
    public partial class InvertingAxisPosition
    {
        [XmlIgnore]
        public EnumAxisDirection Axis
        {
            get { return AxisDirection; }
            set { AxisDirection = value; }
        }

        [XmlIgnore]
        public bool Invert
        {
            get { return InvertingPosition; }
            set { InvertingPosition = value; }
        }
    }
}
