using System.Collections;
using RFID.Transponder.Tags.Mifare.Classic.Keys;

namespace RFID.Transponder.Tags.Mifare.Classic.Configuration
{
    /// <summary>
    /// Layout, default keys and directory positions of a Mifare Classic 1K card.
    /// </summary>
    public static class MifareConfiguration
    {
        public const int NUMBER_SECTOR = 16;
        public const int NUMBER_BLOC_BY_SECTOR = 4;

        /// <summary>
        /// Position (from 1) of the sector trailer among the blocks of a sector.
        /// </summary>
        public const int BLOC_N_TRAILER = 4;

        public const int BLOC_SIZE_BYTE = 16;
        public const int BLOC_SIZE_CHAR = 2 * BLOC_SIZE_BYTE;

        public const int SIZE_KEY_BYTE = 6;
        public const int SIZE_BYTE_ACCESS_RIGHT = 4;

        public const int POS_BYTE_0 = 0;
        public const int POS_BYTE_1 = 1;
        public const int POS_BYTE_2 = 2;
        public const int POS_BYTE_3 = 3;

        /// <summary>
        /// Keys of a card as delivered.
        /// </summary>
        public const string DEFAULT_KEY_A = "FFFFFFFFFFFF";
        public const string DEFAULT_KEY_B = "FFFFFFFFFFFF";

        /// <summary>
        /// Public key A of the directory sectors.
        /// </summary>
        public const string DEFAULT_MAD_SECTOR_KEY = "A0A1A2A3A4A5";

        /// <summary>
        /// Public key A of the NDEF sectors.
        /// </summary>
        public const string DEFAULT_NDEF_SECTOR_KEY = "D3F7D3F7D3F7";

        /// <summary>
        /// The directory sector and the trailer block that holds its general purpose byte (GPB).
        /// </summary>
        public const int MAD_SECTOR_NUM = 0;
        public const int GPB_BLOCK_NUM = 3;

        /// <summary>
        /// Position of the GPB in the trailer, after key A and the three access bytes.
        /// </summary>
        public const int GPB_BYTE_INDEX = 9;

        /// <summary>
        /// GPB bit 7 (DA) tells that a directory is there; bits 1 and 0 (ADV) its version, 01 for
        /// MAD1 and 10 for MAD2.
        /// </summary>
        public const int GPB_BIT_INDEX_MAD_AVAILABLE = 7;
        public const int GPB_BIT_INDEX_VERSION_PART_1 = 0;
        public const int GPB_BIT_INDEX_VERSION_PART_2 = 1;

        public const EnumMADVersion MIFARE_CLASSIQUE_MAD1 = EnumMADVersion.Mad1;

        /// <summary>
        /// Access bytes of a card as delivered (transport configuration: key A may do everything
        /// but read the keys) with a GPB of 0x69.
        /// </summary>
        public static byte[] GetDefaultAccessBits()
        {
            return new byte[] { 0xFF, 0x07, 0x80, 0x69 };
        }

        /// <summary>
        /// Chooses the key the card authenticates with for the given access bytes: key A when
        /// the trailer is in the transport configuration (C1 C2 C3 = 0 0 1), where key A may
        /// write everything, and key B otherwise.
        /// </summary>
        public static void SetAuthenticationKey(MifareCardClassic _Card, byte[] _AccessBits)
        {
            BitArray lByte1 = new BitArray(new[] { _AccessBits[POS_BYTE_1] });
            BitArray lByte2 = new BitArray(new[] { _AccessBits[POS_BYTE_2] });
            bool lC1 = lByte1[7];
            bool lC2 = lByte2[3];
            bool lC3 = lByte2[7];

            _Card.AuthentificationKeyType = (!lC1 && !lC2 && lC3) ? EnumKeyType.KeyA : EnumKeyType.KeyB;
        }
    }
}
