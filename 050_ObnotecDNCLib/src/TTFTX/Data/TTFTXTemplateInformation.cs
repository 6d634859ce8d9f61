/*
 * Holds a template name and an LCID, each stored as its own XML element.
 */
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    public class TTFTXTemplateInformation
    {
        [XmlElement]
        public string TemplateName { get; set; }
        [XmlElement]
        public int LCID { get; set; }

        public TTFTXTemplateInformation()
        {
        }
    }
}
