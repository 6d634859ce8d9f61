using System;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    /// <summary>
    ///     Represents a channel and its associated ISO code.
    /// </summary>
    public partial class TTFTXChannel
    {
        /// <summary>
        ///     Gets or sets the id of the channel.
        /// </summary>
        [XmlAttribute]
        public Int32 Id { get; set; }

        /// <summary>
        ///     Gets or sets the ISO-Code of the channel.
        /// </summary>
        [XmlText]
        public string ISOCode { get; set; }
    }
}
