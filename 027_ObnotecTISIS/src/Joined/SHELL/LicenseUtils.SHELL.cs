// The helpers LicenseManager calls as Common.Utils.X (in namespace Obnotec.TISIS.License the name
// Common resolves here first; Obnotec.TISIS.Common.Utils is only a namespace): the program folder and
// the base-32 text form (RFC 4648 alphabet, no padding) of product keys and confirmation IDs.
using System;
using System.Text;

namespace Obnotec.TISIS.License.Common
{
    public static class Utils
    {
        const string c_Base32Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        /// <summary>The folder the program runs from.</summary>
        public static string GetProgramPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>Base-32 text of the bytes, 5 bits a character.</summary>
        public static string EncodeBase32(byte[] _Data)
        {
            StringBuilder sb = new StringBuilder((_Data.Length * 8 + 4) / 5);
            int buffer = 0;
            int bits = 0;
            foreach (byte b in _Data)
            {
                buffer = (buffer << 8) | b;
                bits += 8;
                while (bits >= 5)
                {
                    sb.Append(c_Base32Alphabet[(buffer >> (bits - 5)) & 0x1F]);
                    bits -= 5;
                }
                buffer &= (1 << bits) - 1;
            }
            if (bits > 0)
            {
                sb.Append(c_Base32Alphabet[(buffer << (5 - bits)) & 0x1F]);
            }
            return sb.ToString();
        }

        /// <summary>The bytes of a base-32 text (case-insensitive, trailing '=' ignored); FormatException on
        /// a character outside the alphabet.</summary>
        public static byte[] DecodeBase32(string _Text)
        {
            string text = _Text.TrimEnd('=').ToUpperInvariant();
            byte[] result = new byte[text.Length * 5 / 8];
            int buffer = 0;
            int bits = 0;
            int index = 0;
            foreach (char c in text)
            {
                int value = c_Base32Alphabet.IndexOf(c);
                if (value < 0)
                {
                    throw new FormatException("Invalid base-32 character: " + c);
                }
                buffer = (buffer << 5) | value;
                bits += 5;
                if (bits >= 8)
                {
                    result[index++] = (byte)(buffer >> (bits - 8));
                    bits -= 8;
                }
                buffer &= (1 << bits) - 1;
            }
            return result;
        }
    }
}
