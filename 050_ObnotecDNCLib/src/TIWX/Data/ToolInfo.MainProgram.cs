using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.TIWX.Data
{
    /// <summary>
    /// Names under which the work program document reads the tool infos of a TIWX file (same
    /// meaning as on Geometry: Minus = UserWear, Plus = LinearCorrection, LinearCorrections =
    /// LinearCorrectionInfos, Plane = ExternalCorrection, LocationType = GeometryNumber), and
    /// hangs the copied corrections on their geometry (SetParent) or checks them for default
    /// values (IsEmpty).
    /// </summary>
    public partial class ToolInfo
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
        public int LocationType
        {
            get { return GeometryNumber; }
            set { GeometryNumber = value; }
        }
    }

    public static class ToolInfoExtensions
    {
        extension(Direction _Direction)
        {
            public bool IsEmpty => _Direction.IsDefault();

            public void SetParent(Geometry _Geometry)
            {
                _Direction.Geometry = _Geometry;
            }
        }

        extension(LinearCorrectionInfos _Infos)
        {
            public bool IsEmpty => _Infos.IsDefault();

            public void SetParent(Geometry _Geometry)
            {
                _Infos.Geometry = _Geometry;
            }
        }

        extension(ToolLife _ToolLife)
        {
            public bool IsEmpty => _ToolLife.IsDefault();

            public void SetParent(Geometry _Geometry)
            {
                _ToolLife.Geometry = _Geometry;
            }
        }
    }
}
