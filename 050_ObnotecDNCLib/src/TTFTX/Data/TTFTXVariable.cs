/*
 * Maps a variable element whose number, value, name and channel are all XML attributes.
 */
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    public partial class TTFTXVariable
    {
        [XmlAttribute]
        public int Number { get; set; }
        [XmlAttribute]
        public string Value { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public short Channel { get; set; }

        public TTFTXVariable()
        {
            // -1 stays in place when the XML has no Channel attribute.
            this.Channel = -1;
        }
    }
}
