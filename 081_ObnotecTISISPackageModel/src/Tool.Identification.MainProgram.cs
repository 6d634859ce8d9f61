using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// Identification (code, description, DMS) of a support package tool that the tools view (027
    /// ToolsMainView) copies onto the article's tool.
    /// </summary>
    public partial class Tool
    {
        [XmlIgnore]
        public ToolIdentification Identification { get; set; } = new ToolIdentification();
    }
}
