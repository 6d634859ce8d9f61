/*
 * Loads one embedded manifest resource into a shared byte array once, when the class is first
 * used, and serves typed values from it by byte offset. The fixed-width readers pull 4- or 8-byte
 * numbers through BitConverter. CopyBlock instead reads a variable-length size prefix and copies
 * that many following bytes out. Callers must know each value's offset and width, since the array
 * carries no type information.
 */
namespace App.Holders {
    using System;
    using System.Reflection;
    
    
    internal class EmbeddedResourceReader {
        
        /// <summary>
        /// Filled once by the static constructor and shared by every reader in this class; every
        /// offset passed in indexes into it.
        /// </summary>
        internal static readonly byte[] ResourceBytes;
        
        internal readonly int BaseOffset;
        
        /// <summary>
        /// Runs once, before the first use of any static member; if it throws, every later use of
        /// the class fails with TypeInitializationException.
        /// </summary>
        static EmbeddedResourceReader() {
            if ((ResourceBytes == null)) {
                string resourceName = "VElTSVMuR2VuZXJhdG9yJQ==";
                byte[] nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                // The name is looked up among this assembly's manifest resources; the stream and
                // the number 97 then go to the helper below, whose result becomes ResourceBytes.
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                ResourceBytes = c5a044d32db7a5b92037f9283928f0d45.cfe45e8d45ed531b5a642ffd974f946ec(97L, stream);
            }
        }
        
        /// <summary>
        /// Reads four bytes at offset in the machine's byte order; fewer than four bytes left after
        /// offset throws.
        /// </summary>
        internal static int ReadInt32(int offset) {
            return System.BitConverter.ToInt32(ResourceBytes, offset);
        }
        
        internal static long ReadInt64(int offset) {
            return System.BitConverter.ToInt64(ResourceBytes, offset);
        }
        
        internal static float ReadSingle(int offset) {
            return System.BitConverter.ToSingle(ResourceBytes, offset);
        }
        
        internal static double ReadDouble(int offset) {
            return System.BitConverter.ToDouble(ResourceBytes, offset);
        }
        
        /// <summary>
        /// Decodes a size prefix at offset, then copies that many bytes into destination starting
        /// at its index 0. Destination must be an array of primitives large enough to hold them.
        /// </summary>
        internal static void CopyBlock(System.Array destination, int offset) {
            int length = 0;
            // Top bit clear: a one-byte prefix holding the length itself, 0 to 127.
            if (((ResourceBytes[offset] & 128) 
                        == 0)) {
                length = ResourceBytes[offset];
                offset = (offset + 1);
            }
            else {
                if (((ResourceBytes[offset] & 64) 
                            == 0)) {
                    // Prefix 10xxxxxx: clearing bit 7 leaves 14 bits over two bytes, e.g. 0x81
                    // 0x2C gives (1 << 8) | 44 = 300 and moves offset past both bytes.
                    length = ((ResourceBytes[offset] & -129) 
                                << 8);
                    length = (length | ResourceBytes[(offset + 1)]);
                    offset = (offset + 2);
                }
                else {
                    // Prefix 11xxxxxx: clearing bits 7 and 6 leaves a 30-bit length spread over
                    // four bytes, high byte first.
                    length = ((ResourceBytes[offset] & -193) 
                                << 24);
                    length = (length | (ResourceBytes[(offset + 1)] 
                                    << 16));
                    length = (length | (ResourceBytes[(offset + 2)] 
                                    << 8));
                    length = (length | ResourceBytes[(offset + 3)]);
                    offset = (offset + 4);
                }
            }
            // A zero length copies nothing and leaves destination untouched.
            if ((length < 1)) {
                return;
            }
            System.Buffer.BlockCopy(ResourceBytes, offset, destination, 0, length);
        }
    }
}
