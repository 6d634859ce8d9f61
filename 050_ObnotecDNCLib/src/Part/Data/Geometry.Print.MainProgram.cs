// The geometry values the main program's tool sheet prints besides X, Y and Z:
// the angle and the C position of the geometry, and whether it moves with the tool.
using System;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class Geometry
    {
        /// <summary>Angle of the geometry.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Double Angle { get; set; }

        /// <summary>Position of the geometry on the C axis.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Double C { get; set; }

        /// <summary>True when the geometry moves with the tool (its position is relative to the tool's).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean IsMovable { get; set; }
    }
}
