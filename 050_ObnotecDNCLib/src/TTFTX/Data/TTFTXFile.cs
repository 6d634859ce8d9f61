using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    /// <summary>
    ///     Represents an TTFTX file.
    /// </summary>
    [XmlRoot("TTFTX")]
    public partial class TTFTXFile
    {
        /// <summary>
        /// Initializes a new <see cref="TTFTXFile"/>.
        /// </summary>
        public TTFTXFile()
        {
            // The lists start out empty rather than null. The XmlSerializer fills these existing
            // instances when reading.
            Programs = new List<TTFTXProgram>();
            Variables = new List<TTFTXVariable>();
            Tools = new List<TTFTXTool>();
        }

        /// <summary>
        ///     Gets or sets the <see cref="TTFTXTemplateInformation" />.
        /// </summary>
        public TTFTXTemplateInformation TemplateInformation { get; set; }

        /// <summary>
        ///     Gets or sets the <see cref="Data.TTFTXPartInformation" />.
        /// </summary>
        public TTFTXPartInformation PartInformation { get; set; }

        /// <summary>
        ///     Gets or sets the <see cref="TTFTXProgram" /> s.
        /// </summary>
        [XmlArray("Programs")]
        [XmlArrayItem("Program")]
        public List<TTFTXProgram> Programs { get; set; }

        /// <summary>
        ///     Gets or sets the <see cref="TTFTXVariable" /> s.
        /// </summary>
        [XmlArray("Variables")]
        [XmlArrayItem("Variable")]
        public List<TTFTXVariable> Variables { get; set; }

        /// <summary>
        ///     Gets or sets the <see cref="TTFTXTool" /> s.
        /// </summary>
        [XmlArray("Tools")]
        [XmlArrayItem("Tool")]
        public List<TTFTXTool> Tools { get; set; }
    }
}
