// What the article catalog document (027 SearchToolsPosition) reads on a
// support package tool: its id (the tool number) and whether it is processed outside the machine.
using System.Xml.Serialization;

namespace Obnotec.TISIS.Package.Model
{
    public partial class Tool
    {
        /// <summary>Identifier of the package tool (<see cref="ToolNumber"/>).</summary>
        [XmlIgnore]
        public int ID
        {
            get { return ToolNumber; }
        }

        /// <summary>True when the tool works outside the machine (external processing).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ExternalProcessing { get; set; }
    }
}
