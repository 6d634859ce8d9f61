/*
 * Loads a second embedded manifest resource into a shared byte array on first use and decodes
 * length-prefixed strings from it by byte offset. The prefix uses the same one-, two- or four-byte
 * scheme as EmbeddedResourceReader.CopyBlock. The bytes that follow are read as UTF-16
 * little-endian text.
 */
namespace App.Holders {
    using System;
    using System.Reflection;
    
    
    internal class EmbeddedStringReader {
        
        /// <summary>
        /// Set once by the static constructor; ReadString indexes into it.
        /// </summary>
        internal static readonly byte[] ResourceBytes;
        
        static EmbeddedStringReader() {
            if ((ResourceBytes == null)) {
                string resourceName = "VElTSVMuR2VuZXJhdG9yJA==";
                byte[] nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                ResourceBytes = c5a044d32db7a5b92037f9283928f0d45.cfe45e8d45ed531b5a642ffd974f946ec(97L, stream);
            }
        }
        
        /// <summary>
        /// The decoded length counts bytes, not characters, so a length of 10 yields a
        /// five-character string.
        /// </summary>
        internal static string ReadString(int offset) {
            int length = 0;
            if (((ResourceBytes[offset] & 128) 
                        == 0)) {
                length = ResourceBytes[offset];
                offset = (offset + 1);
            }
            else {
                if (((ResourceBytes[offset] & 64) 
                            == 0)) {
                    length = ((ResourceBytes[offset] & -129) 
                                << 8);
                    length = (length | ResourceBytes[(offset + 1)]);
                    offset = (offset + 2);
                }
                else {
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
            // A zero length returns string.Empty without reading past the prefix.
            if ((length < 1)) {
                return string.Empty;
            }
            string s = System.Text.Encoding.Unicode.GetString(ResourceBytes, offset, length);
            // Interning makes repeated reads of equal text return one shared instance.
            return string.Intern(s);
        }
    }
}
