using System.Collections.Generic;

namespace Obnotec.DNCLib.ZoneCatalogObject.Data
{
    /// <summary>
    /// How the zone parsers fill a catalog: the zones read are added to Zones and the header read
    /// becomes Informations.
    /// </summary>
    public partial class ZoneCatalog
    {
        public void AddRange(IEnumerable<Zone> _Zones)
        {
            foreach (Zone zone in _Zones)
            {
                Zones.Add(zone);
            }
        }

        public void AddRange(ZoneCatalogInfos _Informations)
        {
            Informations = _Informations;
        }
    }

    /// <summary>
    /// Zone members the zone parsers set: XOffset and YOffset are the X and Y geometry; the
    /// reference zone and the angle are kept in memory only.
    /// </summary>
    public partial class Zone
    {
        public double XOffset
        {
            get => XGeometry;
            set => XGeometry = value;
        }

        public double YOffset
        {
            get => YGeometry;
            set => YGeometry = value;
        }

        public int RefZoneNumber { get; set; }

        public double Angle { get; set; }
    }

    /// <summary>
    /// Header members the zone parsers set: the comment is the free text (Other); the measure
    /// system is kept in memory only.
    /// </summary>
    public partial class ZoneCatalogInfos
    {
        public string Comment
        {
            get => Other;
            set => Other = value;
        }

        public string ActiveMeasureSystem { get; set; }
    }

    /// <summary>
    /// Rounding ConvertZone applies to the converted offsets.
    /// </summary>
    internal static class DoubleExtensions
    {
        internal static double ToRoundDouble(this double _Value, int _Digits)
        {
            return System.Math.Round(_Value, _Digits);
        }
    }
}
