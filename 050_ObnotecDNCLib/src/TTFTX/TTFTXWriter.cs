using System;
using System.IO;
using System.Xml.Serialization;
using Obnotec.DNCLib.TTFTX.Data;

namespace Obnotec.DNCLib.TTFTX
{
    /// <summary>
    ///     Provides methods for writing TTFTX files.
    /// </summary>
    public static class TTFTXWriter
    {


        /// <summary>
        ///     Writes the <see cref="TTFTXFile" /> to the specified file.
        /// </summary>
        /// <param name="_File">The <see cref="TTFTXFile" /> to be written to the file.</param>
        /// <param name="_FileName">The path of the file to which the new file is written.</param>
        public static void WriteToFile(TTFTXFile _File, String _FileName)
        {
            // FileMode.Create truncates any existing file. A serialization failure can leave that
            // file partly written.
            var serializer = new XmlSerializer(typeof(TTFTXFile));
            using (var file = new FileStream(_FileName, FileMode.Create))
            {
                serializer.Serialize(file, _File);
                // Flush(true) also pushes the data through the OS cache to disk before the stream
                // is closed.
                file.Flush(true);
            }
        }
    }
}
