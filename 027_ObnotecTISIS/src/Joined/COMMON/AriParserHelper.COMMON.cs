// The zone text of a CAM grid cell (DisplayZoneConverter): the cell holds its zones as bits (zone n = bit n);
// several zones show as the highest one only (Z7 instead of Z0-Z7). MIN_INT (no zone) shows nothing.
using System.Globalization;

namespace Obnotec.TISIS.CAM
{
    public static class AriParserHelper
    {
        /// <summary>The value of a cell without zone.</summary>
        public const int MIN_INT = 0;

        private const string ZONE_PREFIX = "Z";

        /// <summary>The text of the highest zone of the cell ("" without zone); _Zones becomes that zone's bit.</summary>
        public static string GetZoneForDisplay(ref int _Zones)
        {
            if (_Zones <= MIN_INT)
            {
                return "";
            }
            int l_Highest = 31;
            while ((_Zones & (1 << l_Highest)) == 0)
            {
                l_Highest--;
            }
            _Zones = 1 << l_Highest;
            return ZONE_PREFIX + l_Highest.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The cell value of a zone text ("Z7" or "7"); MIN_INT when the text names no zone.</summary>
        public static int GetZoneForGridInt(string _Zone)
        {
            string l_Number = _Zone.Trim();
            if (l_Number.StartsWith(ZONE_PREFIX, System.StringComparison.OrdinalIgnoreCase))
            {
                l_Number = l_Number.Substring(ZONE_PREFIX.Length);
            }
            int l_Index;
            if (!int.TryParse(l_Number, NumberStyles.Integer, CultureInfo.InvariantCulture, out l_Index) || l_Index < 0 || l_Index > 30)
            {
                return MIN_INT;
            }
            return 1 << l_Index;
        }
    }
}
