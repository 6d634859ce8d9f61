using System;
using System.Linq;

namespace RFID.Transponder.Tags.Mifare.Classic.Keys
{
    /// <summary>
    /// One six-byte Mifare Classic key and whether it is used as key A or key B.
    /// </summary>
    public class Key
    {
        private readonly byte[] m_Bytes;

        /// <summary>
        /// _HexKey holds the key as twelve hex digits, e.g. "FFFFFFFFFFFF".
        /// </summary>
        public Key(string _HexKey, EnumKeyType _KeyType)
        {
            m_Bytes = _HexKey.ToByteArray();
            KeyType = _KeyType;
        }

        public EnumKeyType KeyType { get; set; }

        /// <summary>
        /// The key bytes, one char each.
        /// </summary>
        public char[] Keys => m_Bytes.Select(b => (char)b).ToArray();

        /// <summary>
        /// 'A' or 'B', the letter the reader expects for the key.
        /// </summary>
        public char KeyLetter => KeyType == EnumKeyType.KeyB ? 'B' : 'A';

        public char KeyTypeChar => KeyLetter;

        public char KeyNr()
        {
            return KeyLetter;
        }

        /// <summary>
        /// The reader's current key mode.
        /// </summary>
        public EnumKeyMode KeyMod()
        {
            return TransponderNFC.InstanceOf.TransponderKeyMode;
        }

        /// <summary>
        /// The key as hex digits, bytes parted by _Separator.
        /// </summary>
        public string ToHex(string _Separator)
        {
            return m_Bytes.ToHex(_Separator);
        }

        public string ToString(string _Separator)
        {
            return ToHex(_Separator);
        }

        public string KeyValue(string _Separator)
        {
            return ToHex(_Separator);
        }

        public override string ToString()
        {
            return ToHex("");
        }
    }
}
