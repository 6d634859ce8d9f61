using System.Linq;
using RFID.Transponder.Tags.Mifare.Classic;
using RFID.Transponder.Tags.Mifare.Classic.Memory;

namespace RFID.Transponder.Interfaces
{
    public static class CardExtensions
    {
        /// <summary>
        /// The sector with the lowest number.
        /// </summary>
        public static Sector FirstSector(this MifareCardClassic _Card)
        {
            return _Card.Sectors.OrderBy(_Sector => _Sector.SectorNumber).First();
        }

        /// <summary>
        /// The sector with the highest number.
        /// </summary>
        public static Sector LastSector(this MifareCardClassic _Card)
        {
            return _Card.Sectors.OrderBy(_Sector => _Sector.SectorNumber).Last();
        }
    }
}
