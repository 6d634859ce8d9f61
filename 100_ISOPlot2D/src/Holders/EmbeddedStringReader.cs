/*
 * Loads one embedded manifest resource into a static byte array on first use of the type, by
 * passing its stream to ResourceStreamLoader.Load. ReadString then decodes a UTF-16 string at a
 * byte offset in that array. Each string is stored as a length prefix followed by that many bytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Holders
{
    /// <summary>
    /// Чтение строк из встроенного ресурса
    /// </summary>
    internal class EmbeddedStringReader
    {
        internal static readonly byte[] resourceBytes;

        static EmbeddedStringReader()
        {
            if (resourceBytes == null)
            {
                var __Encoded = Convert.FromBase64String("SVNPUGxvdDJEJA==");
                var __ResourceName = Encoding.UTF8.GetString(__Encoded, 0, __Encoded.Length);
                Stream __Stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(__ResourceName);
                resourceBytes = ResourceStreamLoader.Load(97L, __Stream);
            }
        }

        public EmbeddedStringReader()
        {
        }

        internal static string ReadString(int _Offset)
        {
            var __Length = 0;
            // The top bits of the first byte choose the prefix size. With the top bit clear, one
            // byte holds the length: 0x05 means 5 bytes. With bits 10, fifteen bits span two
            // bytes: 0x81 0x02 gives 258 bytes, or 129 UTF-16 chars. With bits 11, thirty bits
            // span four bytes, high byte first.
            var __First = resourceBytes[_Offset];
            if ((__First & 0x80) == 0)
            {
                __Length = __First;
                _Offset += 1;
            }
            else if ((__First & 0x40) == 0)
            {
                __Length = ((__First & 0x7F) << 8) | resourceBytes[_Offset + 1];
                _Offset += 2;
            }
            else
            {
                __Length = ((__First & 0x3F) << 24)
                           | (resourceBytes[_Offset + 1] << 16)
                           | (resourceBytes[_Offset + 2] << 8)
                           | resourceBytes[_Offset + 3];
                _Offset += 4;
            }

            if (__Length < 1)
            {
                return string.Empty;
            }

            var __Text = Encoding.Unicode.GetString(resourceBytes, _Offset, __Length);
            // Interning makes repeated reads of the same text return one shared instance.
            return string.Intern(__Text);
        }
    }
}
