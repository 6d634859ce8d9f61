using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The wear as the tooltip shows it: the X/Y position, the orientation (the fourth value) and the unit.
    /// </summary>
    public partial class Wear
    {
        /// <summary>True when the wear values are in inches.</summary>
        [XmlIgnore]
        public bool IsInch { get; set; }

        [XmlIgnore]
        public WearPosition Position
        {
            get { return new WearPosition(X, Y); }
        }

        [XmlIgnore]
        public double Orientation
        {
            get { return FourthGeometry; }
        }

        public struct WearPosition
        {
            public readonly double x;
            public readonly double y;

            public WearPosition(double _X, double _Y)
            {
                x = _X;
                y = _Y;
            }
        }
    }
}
