using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Other names callers use for ProgramChannel members: Parent is the program the channel
    /// belongs to; the PTO writer edits the channel text as Text (the OriginalText written to the
    /// XML) and reads StandDistance, kept in memory only.
    /// </summary>
    public partial class ProgramChannel
    {
        [XmlIgnore]
        public Program Parent
        {
            get => Program;
            set => Program = value;
        }

        [XmlIgnore]
        public string Text
        {
            get => OriginalText;
            set => OriginalText = value;
        }

        [XmlIgnore]
        public int StandDistance { get; set; }
    
        // Names the Part.ISO parsers and writers use: the channel number is the path, the full
        // text of the channel is OriginalText and its body (without the header and info lines) is
        // ISOCode.

        [XmlIgnore]
        public int Channel
        {
            get => Path;
            set => Path = value;
        }

        [XmlIgnore]
        public string FullContent
        {
            get => OriginalText;
            set => OriginalText = value;
        }

        [XmlIgnore]
        public string Content
        {
            get => ISOCode;
            set => ISOCode = value;
        }
}
}
