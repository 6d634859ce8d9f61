/*
 * Maps a program element with an Id attribute and one Channels entry per repeated Channel child.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    public partial class TTFTXProgram
    {
        [XmlAttribute]
        public int Id { get; set; }
        [XmlElement("Channel")]
        public List<TTFTXChannel> Channels;
    }
}
