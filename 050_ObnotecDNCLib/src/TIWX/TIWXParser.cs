/*
 * Reads a TIWXFile from XML, either from a file path or from an in-memory string, by handing a
 * text reader to a new XmlSerializer on each call.
 */
using Obnotec.DNCLib.TIWX.Data;
using System.IO;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TIWX
{
    public static class TIWXParser
    {
        public static TIWXFile Parse(string _FileName)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TIWXFile));
            // The file is opened before the try block, so a missing path throws there; once it is
            // open, the finally disposes the reader even when the XML is malformed, which
            // XmlSerializer reports as InvalidOperationException.
            StreamReader streamReader = new StreamReader(_FileName);
            try
            {
                return (TIWXFile)xmlSerializer.Deserialize(streamReader);
            }
            finally
            {
                if (streamReader != null)
                    streamReader.Dispose();
            }
        }

        public static TIWXFile ParseString(string _Content)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TIWXFile));
            StringReader stringReader = new StringReader(_Content);
            try
            {
                return (TIWXFile)xmlSerializer.Deserialize(stringReader);
            }
            finally
            {
                if (stringReader != null)
                    stringReader.Dispose();
            }
        }
    }
}
