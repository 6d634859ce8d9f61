/*
 * Converts between byte arrays and text for product keys and activation IDs, each kind using its
 * own 32-entry table that maps the values 0–31 to letters and digits. The two ToString methods
 * share one path: BitConvert splits each input byte into two-bit values, only slots 8, 12 and 16
 * of that result can reach a zero-filled buffer, and every three buffer slots are weighted by
 * powers of a base (23 for keys, 19 for activation IDs), wrapped to a byte and looked up as one
 * character. The two parsing methods go the other way, reading every third character of the
 * space-stripped text back through the same table and folding the values into a 32-byte array. The
 * class holds no state beyond the two read-only tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Obnotec.TISIS.Common.License
{
    public static class LicenseUtils
    {
        /// <summary>
        /// Key alphabet: 0–25 are A–Z and 26–31 are the digits 0–5; a value outside 0–31 has no
        /// entry.
        /// </summary>
        static readonly IDictionary<byte, char> KeyValuesToCharacters = new Dictionary<byte, char>()
        {
            {0, 'A'},
            {1, 'B'},
            {2, 'C'},
            {3, 'D'},
            {4, 'E'},
            {5, 'F'},
            {6, 'G'},
            {7, 'H'},
            {8, 'I'},
            {9, 'J'},
            {10, 'K'},
            {11, 'L'},
            {12, 'M'},
            {13, 'N'},
            {14, 'O'},
            {15, 'P'},
            {16, 'Q'},
            {17, 'R'},
            {18, 'S'},
            {19, 'T'},
            {20, 'U'},
            {21, 'V'},
            {22, 'W'},
            {23, 'X'},
            {24, 'Y'},
            {25, 'Z'},
            {26, '0'},
            {27, '1'},
            {28, '2'},
            {29, '3'},
            {30, '4'},
            {31, '5'},
        };

        /// <summary>
        /// Activation-ID alphabet: 0–9 then A–V; a value or character not listed here makes the
        /// lookups throw.
        /// </summary>
        static readonly IDictionary<byte, char> ActivationIDValuesToCharacters = new Dictionary<byte, char>()
        {
            {0, '0'},
            {1, '1'},
            {2, '2'},
            {3, '3'},
            {4, '4'},
            {5, '5'},
            {6, '6'},
            {7, '7'},
            {8, '8'},
            {9, '9'},
            {10, 'A'},
            {11, 'B'},
            {12, 'C'},
            {13, 'D'},
            {14, 'E'},
            {15, 'F'},
            {16, 'G'},
            {17, 'H'},
            {18, 'I'},
            {19, 'J'},
            {20, 'K'},
            {21, 'L'},
            {22, 'M'},
            {23, 'N'},
            {24, 'O'},
            {25, 'P'},
            {26, 'Q'},
            {27, 'R'},
            {28, 'S'},
            {29, 'T'},
            {30, 'U'},
            {31, 'V'},
        };

        public static string ByteKeyToString(byte[] _ByteKey)
        {
            // 22 slots give seven characters, emitted at i = 2, 5, …, 20; slot 21 is summed but
            // never emitted.
            var bytes = new byte[22];

            var Prefix = BitConvert(_ByteKey);

            // When the input is too short, bytes[i - 2] is read instead, which is still zero
            // because slots 6, 10 and 14 are never written.
            for (var i = 8; i < 20; i += 4)
                if (i < Prefix.Length)
                    bytes[i] = Prefix[i];
                else
                    bytes[i] = bytes[i - 2];

            var s = new StringBuilder();
            var v = (byte)0;
            for (var i = 0; i < bytes.Length; i += 1)
            {
                // The product wraps to a byte, so bytes[8] = 1 with weight 23² = 529 adds 529 mod
                // 256 = 17, and the group ending at 8 becomes 'R'.
                v += (byte)(bytes[i] * (int)Math.Pow(23, i % 6));
                if (i % 3 == 2)
                {
                    // The indexer throws KeyNotFoundException unless the wrapped sum is 0–31.
                    s.Append(KeyValuesToCharacters[v]);
                    v = 0;
                }
            }
            return s.ToString().Trim();
        }

        public static byte[] StringKeyToByteKey(string _Key)
        {
            var clean = _Key.Trim().Replace(" ", "");
            var values = new byte[32];
            var keyValueBits = new byte[6 * 3 * 3];

            var idx = 0;
            // Only characters at positions 0, 3, 6, … are read; the two between each are skipped.
            while (idx < clean.Count())
            {
                var c = clean[idx];

                // First throws InvalidOperationException for a character not in the table.
                var v = KeyValuesToCharacters.First(cv => cv.Value == c).Key;
                for (var b = 0; b < 3 * 2; b += 2)
                {
                    // The value and its shifts by 2 and 4 bits go into slots idx*3, idx*3+2 and
                    // idx*3+4; masking a byte with 0x3ff leaves it unchanged.
                    keyValueBits[idx * 3 + b] = (byte)(v & 0x3ff);
                    v = (byte)(v >> 2);
                }

                idx = idx + 3;
            }

            // Only values[6], [14], [22] and [30] are written, each starting from 0x4D and adding
            // the entries at offsets 12, 19 and 26 past i*8, weighted by powers of 3 and wrapped
            // to a byte.
            for (var i = 6; i < values.Length; i += 8)
            {
                values[i] = (byte)(0x4D);
                for (var ic = 12; ic < 28; ic += 7)
                {
                    values[i] += (byte)(keyValueBits[(i * 8) + (ic)] * (int)Math.Pow(3, ic));
                }
            }
            return values;
        }

        /// <summary>
        /// Returns an array twice the input length where each byte's low two bits go to 2i and its
        /// next two bits to 2i+2, so each written value is 0–3 and a later byte overwrites the slot
        /// its neighbour shares.
        /// </summary>
        private static byte[] BitConvert(byte[] _Bytes)
        {
            var targetBytes = new byte[_Bytes.Count() * 2];

            var length = _Bytes.Count();
            for (var i = 0; i < length; i++)
            {
                var v = _Bytes[i];
                for (var b = 0; b < 2 * 2; b += 2)
                {
                    targetBytes[i * 2 + b] = (byte)(v & 0x3);
                    v = (byte)(v >> 2);
                }
            }
            return targetBytes;
        }

        /// <summary>
        /// Follows ByteKeyToString but with 32 slots, powers of 19 and the activation alphabet.
        /// </summary>
        public static string ByteActivationIDToString(byte[] _ByteActivationCode)
        {
            // 32 slots give ten characters at i = 2, 5, …, 29; slots 30 and 31 are never emitted.
            var bytes = new byte[32];

            var Prefix = BitConvert(_ByteActivationCode);

            for (var i = 8; i < 20; i += 4)
                if (i < Prefix.Length)
                    bytes[i] = Prefix[i];
                else
                    bytes[i] = bytes[i - 2];

            var s = new StringBuilder();
            var v = (byte)0;

            for (var i = 0; i < bytes.Length; i += 1)
            {
                // For example bytes[16] = 1 with weight 19⁴ = 130321 wraps to 17, so the group
                // ending at 17 becomes 'H'.
                v += (byte)(bytes[i] * (int)Math.Pow(19, i % 6));
                if (i % 3 == 2)
                {
                    s.Append(ActivationIDValuesToCharacters[v]);
                    v = 0;
                }
            }

            var result = s.ToString().Trim();

            // The bound is re-read after each insert: a ten-character result gets one space at 0,
            // grows to 11, and i = 20 ends the loop.
            for (var i = 0; i < result.Length; i += 20)
            {
                result = result.Insert(i, " ");
            }

            return result;
        }

        public static byte[] StringActivationIDToByteKey(string _Key)
        {
            // Removing spaces lets the leading space added by ByteActivationIDToString parse like
            // any other text.
            var clean = _Key.Trim().Replace(" ", "");
            var values = new byte[32];
            var keyValueBits = new byte[6 * 3 * 3];

            var idx = 0;
            while (idx < clean.Count())
            {
                var c = clean[idx];

                var v = ActivationIDValuesToCharacters.First(cv => cv.Value == c).Key;
                for (var b = 0; b < 3 * 2; b += 2)
                {
                    keyValueBits[idx * 3 + b] = (byte)(v & 0x3ff);
                    v = (byte)(v >> 2);
                }

                idx = idx + 3;
            }

            for (var i = 6; i < values.Length; i += 8)
            {
                values[i] = (byte)(0x4D);
                for (var ic = 12; ic < 28; ic += 7)
                {
                    values[i] += (byte)(keyValueBits[(i * 8) + (ic)] * (int)Math.Pow(3, ic));
                }
            }
            return values;
        }
    }
}
