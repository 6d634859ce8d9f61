using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Member ToolCatalog sets beside the declared ones: the tool component (Tool.XComponentId,
    /// YComponentId, ZComponentId) the inversion belongs to; kept in memory only.
    /// </summary>
    public partial class InvertingAxisPosition
    {
        [XmlIgnore]
        public int GeometryComponentId { get; set; }
    }
}
