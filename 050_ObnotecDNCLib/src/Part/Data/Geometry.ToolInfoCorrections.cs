using System.Xml.Serialization;
using Obnotec.DNCLib.TIWX.Data;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Names under which the work program document copies a geometry's corrections from and to
    /// the tool infos of a TIWX file (same order as the declared ones): Minus is the user wear,
    /// Plus the linear correction, LinearCorrections the linear correction infos, Plane the
    /// external correction; Num is the geometry number.
    /// </summary>
    public partial class Geometry
    {
        [XmlIgnore]
        public Direction Minus
        {
            get { return UserWear; }
            set { UserWear = value; }
        }

        [XmlIgnore]
        public Direction Plus
        {
            get { return LinearCorrection; }
            set { LinearCorrection = value; }
        }

        [XmlIgnore]
        public LinearCorrectionInfos LinearCorrections
        {
            get { return LinearCorrectionInfos; }
            set { LinearCorrectionInfos = value; }
        }

        [XmlIgnore]
        public Direction Plane
        {
            get { return ExternalCorrection; }
            set { ExternalCorrection = value; }
        }

        [XmlIgnore]
        public int Num
        {
            get { return GeometryNumber; }
        }
    }
}
