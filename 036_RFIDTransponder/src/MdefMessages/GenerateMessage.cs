using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Memory;

namespace RFID.Transponder.MdefMessages
{
    /// <summary>
    /// Builds whole command lines of the reader.
    /// </summary>
    public static class GenerateMessage
    {
        /// <summary>
        /// The block write of the standard command set with the key sent along (version 2 of the
        /// message): "0001 A key block value". Without a value a data block is written with
        /// zeros; a trailer needs its value.
        /// </summary>
        public static string MessageV2ValuesBlock(int _BlockNumber, EnumBlockType _BlockType, char[] _KeyA, string _Value = null)
        {
            string lValue = _Value;
            if (lValue == null)
            {
                if (_BlockType == EnumBlockType.SectorTrailer)
                    throw new System.ArgumentNullException("_Value");
                lValue = new string('0', MifareConfiguration.BLOC_SIZE_CHAR);
            }
            return "0001 A " + _KeyA.ToHex("") + " " + _BlockNumber + " " + lValue;
        }
    }
}
