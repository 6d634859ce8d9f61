// State that 088's ToolsManagerIso keeps on a tool and on a geometry and that the part data model
// has no member for: which side the tool stands on, the rotary shifts of a geometry and the
// corrector deviations it marks on a geometry.
using System.Xml.Serialization;
using Obnotec.DNCLib.TIWX.Data;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class Tool
    {
        /// <summary>True for a tool on the left side; its correctors are then rewritten on update.</summary>
        [XmlIgnore]
        public bool IsLeft { get; set; }
    }

    public partial class Geometry
    {
        private Direction m_Deviations;

        /// <summary>Rotary shifts of the geometry, added to its A, B and C correctors.</summary>
        [XmlIgnore]
        public double ShiftA { get; set; }

        [XmlIgnore]
        public double ShiftB { get; set; }

        [XmlIgnore]
        public double ShiftC { get; set; }

        /// <summary>Marks, per axis, a corrector of the machine that differs from the geometry.</summary>
        [XmlIgnore]
        public Direction Deviations => m_Deviations ??= new Direction(this);
    }
}
