// What the main program's gantt (027 OperationElement, OperationPopup)
// stores of a tool an operation uses: its place on the machine and its description.
using System.Xml.Serialization;

namespace Obnotec.TISIS.Library.Data
{
    public partial class LibraryUsedTool
    {
        /// <summary>The tool's place (position number) on the machine.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public int LocationNumber { get; set; }

        /// <summary>The tool's description.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string ToolInfo { get; set; }
    }
}
