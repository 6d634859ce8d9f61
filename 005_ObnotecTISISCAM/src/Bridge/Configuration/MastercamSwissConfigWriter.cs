/*
 * Serializes a MastercamSwissConfig to an indented UTF-8 XML file at the given path.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
  /// <summary>
  /// Writes a MastercamSwissConfig as XML.
  /// </summary>
  public class MastercamSwissConfigWriter
  {
    public MastercamSwissConfigWriter()
    {
    }

    public void Write(MastercamSwissConfig _Config, string _OutputPath)
    {
      XmlSerializer vSerializer = new XmlSerializer(typeof(MastercamSwissConfig));
      XmlSerializerNamespaces vNamespaces = new XmlSerializerNamespaces();
      // The empty prefix and namespace pair keeps the serializer from adding xsi and xsd namespace
      // declarations to the root element.
      vNamespaces.Add("", "");

      XmlWriterSettings vSettings = new XmlWriterSettings();
      // Passing false leaves out the byte order mark.
      vSettings.Encoding = new System.Text.UTF8Encoding(false);
      vSettings.Indent = true;
      vSettings.NewLineChars = "\r\n";

      // Disposing the writer flushes and closes the file.
      using (XmlWriter vWriter = XmlWriter.Create(_OutputPath, vSettings))
      {
        vSerializer.Serialize(vWriter, _Config, vNamespaces);
      }
    }
  }
}
