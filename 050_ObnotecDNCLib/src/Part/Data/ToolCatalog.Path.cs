using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The name under which the add-article window (027 AddToolArticleWindow) identifies a tool
    /// catalog: the path it belongs to (Path), which tool systems name as their ToolCatalogId.
    /// </summary>
    public partial class ToolCatalog
    {
        [XmlIgnore]
        public int Id
        {
            get { return Path; }
            set { Path = value; }
        }
    }
}
