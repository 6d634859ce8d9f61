/*
 * Writes a TIWXFile as XML, either to a file path or to a returned string, using the same
 * XmlSerializer type mapping that the parser uses to read it.
 */
using Obnotec.DNCLib.TIWX.Data;
using System.IO;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TIWX
{
    public static class TIWXWriter
    {
        public static void WriteToFile(TIWXFile _File, string _FileName)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TIWXFile));
            // FileMode.Create truncates an existing file or creates a new one, so earlier content
            // is always replaced.
            FileStream fileStream = new FileStream(_FileName, FileMode.Create);
            try
            {
                xmlSerializer.Serialize(fileStream, _File);
                // Flush(true) pushes buffered bytes through to the disk before the stream is
                // disposed.
                fileStream.Flush(true);
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Dispose();
            }
        }

        public static string WriteToString(TIWXFile _File)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TIWXFile));
            // A StringWriter reports UTF-16 as its encoding, so the XML declaration in the
            // returned string names utf-16.
            StringWriter stringWriter = new StringWriter();
            try
            {
                xmlSerializer.Serialize(stringWriter, _File);
                return stringWriter.ToString();
            }
            finally
            {
                if (stringWriter != null)
                    stringWriter.Dispose();
            }
        }
    }
}
