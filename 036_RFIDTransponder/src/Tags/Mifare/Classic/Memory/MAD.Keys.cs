using System.Collections;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;

namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
    public partial class MAD
    {
        /// <summary>
        /// Key A of the sectors of a card with this directory version: the public directory key,
        /// or the delivery key when the card has no directory.
        /// </summary>
        public static string GetMadKey(EnumMADVersion _Version)
        {
            if (_Version == EnumMADVersion.Mad1 || _Version == EnumMADVersion.Mad2)
                return MifareConfiguration.DEFAULT_MAD_SECTOR_KEY;
            return MifareConfiguration.DEFAULT_KEY_A;
        }

        /// <summary>
        /// Directory version told by the general purpose byte (the fourth access byte): without
        /// the DA bit there is no directory, else ADV 01 is MAD1 and 10 is MAD2.
        /// </summary>
        public static EnumMADVersion DecodeAccessConditionEntrys(byte[] _AccessConditions)
        {
            BitArray lGpb = new BitArray(new[] { _AccessConditions[MifareConfiguration.POS_BYTE_3] });
            if (!lGpb[MifareConfiguration.GPB_BIT_INDEX_MAD_AVAILABLE])
                return EnumMADVersion.NotMad;

            bool lPart1 = lGpb[MifareConfiguration.GPB_BIT_INDEX_VERSION_PART_1];
            bool lPart2 = lGpb[MifareConfiguration.GPB_BIT_INDEX_VERSION_PART_2];
            if (lPart1 && !lPart2)
                return EnumMADVersion.Mad1;
            if (lPart2 && !lPart1)
                return EnumMADVersion.Mad2;
            return EnumMADVersion.Unknown;
        }
    }
}
