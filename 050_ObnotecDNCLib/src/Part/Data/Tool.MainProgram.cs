// Tool number edition state the main program's document tool manager reads
// and writes on a tool.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class Tool
    {
        /// <summary>True while the user may change the tool's number.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool NumberIsEditable { get; set; } = true;

        /// <summary>Set when the tool's number is to be given to another tool of the part.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool AssignOtherTool { get; set; }

        /// <summary>Set when the tool holds the latest number modification.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool AddedLastModification { get; set; }

        /// <summary>The tool's D (corrector) number.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Dnumber { get; set; }
    }
}
