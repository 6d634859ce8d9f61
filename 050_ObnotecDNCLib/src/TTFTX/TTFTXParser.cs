using System;
using System.IO;
using System.Xml.Serialization;
using Obnotec.DNCLib.TTFTX.Data;

namespace Obnotec.DNCLib.TTFTX
{
    /// <summary>
    ///     Provides methods for parsing TTFTX files.
    /// </summary>
    public static class TTFTXParser
    {
        /// <summary>
        ///     Parses a TTFTX file.
        /// </summary>
        /// <param name="_FileName">The path of the file to be parsed.</param>
        /// <returns>The resulting <see cref="TTFTXFile" />.</returns>
        public static TTFTXFile Parse(String _FileName)
        {
            // The XML is read directly into TTFTXFile. Malformed input raises the serializer's
            // InvalidOperationException, not TTFTXParsingException.
            var serializer = new XmlSerializer(typeof(TTFTXFile));
            // The reader is disposed even when deserialization throws.
            using (var reader = new StreamReader(_FileName))
            {
                return (TTFTXFile)serializer.Deserialize(reader);
            }
        }


        /// <summary>
        /// The same as Parse, but it reads XML that is already held in memory.
        /// </summary>
        public static TTFTXFile ParseString(String _Content)
        {
            var serializer = new XmlSerializer(typeof(TTFTXFile));
            using (var reader = new StringReader(_Content))
            {
                return (TTFTXFile)serializer.Deserialize(reader);
            }
        }
    }
}
