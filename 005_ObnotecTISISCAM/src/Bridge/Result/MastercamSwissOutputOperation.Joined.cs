using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    /// <summary>
    /// The members the reader and the simulator launcher use on an operation: its number (the ID
    /// attribute), the channel it belongs to, the file that holds its NC code and that code, the
    /// preamble and appendix around it, and the coded identifiers that the reader decodes.
    /// Strings start empty, as in the constructor, so that decoding never meets null.
    /// </summary>
    public partial class MastercamSwissOutputOperation
    {
        [XmlIgnore]
        public int OperationNumber
        {
            get { return Id; }
            set { Id = value; }
        }

        [XmlAttribute(AttributeName = "CHANNEL_NUMBER")]
        public int ChannelNumber { get; set; }

        [XmlElement(ElementName = "FILENAME")]
        public string Filename { get; set; } = "";

        [XmlElement(ElementName = "FILEPATH")]
        public string Filepath { get; set; } = "";

        [XmlElement(ElementName = "FILE_CONTENT")]
        public string FileContent { get; set; } = "";

        [XmlElement(ElementName = "PREAMBLE_PART_START")]
        public string PreamblePartStart { get; set; } = "";

        [XmlElement(ElementName = "PREAMBLE_PART_END")]
        public string PreamblePartEnd { get; set; } = "";

        [XmlElement(ElementName = "APPENDIX_PART_START")]
        public string AppendixPartStart { get; set; } = "";

        [XmlElement(ElementName = "APPENDIX_PART_END")]
        public string AppendixPartEnd { get; set; } = "";

        [XmlElement(ElementName = "IDENTIFIER")]
        public string Identifier { get; set; } = "";

        [XmlElement(ElementName = "PARENT_OPERATION_IDENTIFIER")]
        public string ParentOperationIdentifier { get; set; } = "";

        [XmlElement(ElementName = "TAP_CYCLE_IDENTIFIER")]
        public string TapCycleIdentifier { get; set; } = "";

        [XmlElement(ElementName = "TAP_CYCLE_PARENT_OPERATION_IDENTIFIER")]
        public string TapCycleParentOperationIdentifier { get; set; } = "";

        [XmlElement(ElementName = "NC_SUBRUTINE_IDENTIFIER")]
        public string NCSubrutineIdentifier { get; set; } = "";

        [XmlElement(ElementName = "NC_SUBRUTINE_PARENT_OPERATION_IDENTIFIER")]
        public string NCSubrutineParentOperationIdentifier { get; set; } = "";
    }
}
