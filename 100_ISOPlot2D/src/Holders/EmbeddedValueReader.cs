/*
 * Loads a second embedded manifest resource into a static byte array on first use, in the same way
 * as the string reader, and reads values from it at fixed offsets. The numeric readers use
 * BitConverter, so they read in the machine's byte order. CopyBytes reads a length prefix in the
 * same one-, two- or four-byte format as ReadString and block-copies that many bytes.
 * SimulationPlayer takes its constants and state values from here by offset.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Holders
{
    /// <summary>
    /// Чтение числовых значений из встроенного ресурса
    /// </summary>
    internal class EmbeddedValueReader
    {
        internal static readonly byte[] resourceBytes;
        internal readonly int resourceLength;

        static EmbeddedValueReader()
        {
            if (resourceBytes == null)
            {
                var __Encoded = Convert.FromBase64String("SVNPUGxvdDJEJQ==");
                var __ResourceName = Encoding.UTF8.GetString(__Encoded, 0, __Encoded.Length);
                Stream __Stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(__ResourceName);
                resourceBytes = ResourceStreamLoader.Load(97L, __Stream);
            }
        }

        public EmbeddedValueReader()
        {
        }

        internal static int ReadInt32(int _Offset)
        {
            // Throws if fewer than four bytes remain at the offset. The 64-bit and double readers
            // below need eight bytes.
            return BitConverter.ToInt32(resourceBytes, _Offset);
        }

        internal static long ReadInt64(int _Offset)
        {
            return BitConverter.ToInt64(resourceBytes, _Offset);
        }

        internal static float ReadSingle(int _Offset)
        {
            return BitConverter.ToSingle(resourceBytes, _Offset);
        }

        internal static double ReadDouble(int _Offset)
        {
            return BitConverter.ToDouble(resourceBytes, _Offset);
        }

        internal static void CopyBytes(Array _Target, int _Offset)
        {
            var __Length = 0;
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
                return;
            }

            // The length counts bytes, not elements. For example, 16 bytes fill four ints from
            // index 0. The target must be a primitive-typed array with room for them, or BlockCopy
            // throws.
            Buffer.BlockCopy(resourceBytes, _Offset, _Target, 0, __Length);
        }
    }
}
