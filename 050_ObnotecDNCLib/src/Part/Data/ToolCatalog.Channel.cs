// The main program's critical path (027 DocumentAnalyzer.ComputeCriticalPath) finds the catalog
// of an editor's channel by the channel number.
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ToolCatalog
    {
        /// <summary>The channel (program) the catalog belongs to (<see cref="Channel"/>).</summary>
        [XmlIgnore]
        public int ProgramIdentifier => Channel;
    }
}
