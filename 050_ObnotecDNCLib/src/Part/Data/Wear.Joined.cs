using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Wear values the Part.ISO parser reads from a tool line (J, K, L, M), kept in memory only.
    /// </summary>
    public partial class Wear
    {
        [XmlIgnore]
        public double Length { get; set; }

        [XmlIgnore]
        public double Diameter { get; set; }

        [XmlIgnore]
        public double Haut { get; set; }

        [XmlIgnore]
        public double Bas { get; set; }
    }
}
