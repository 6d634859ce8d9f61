// The names the corrector slot assignment (PTODocument) walks the tool tree
// by: catalog pocket (the catalog's path), article installation (the article's position),
// article tools, tool geometries, geometry correctors.
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ToolCatalog
    {
        [XmlIgnore]
        public int ToolPocket => Path;
    }

    public partial class ToolArticle
    {
        [XmlIgnore]
        public int Installation => Position;

        [XmlIgnore]
        public ObservableTrackableCollection<Tool> ToolItemList => Tools;
    }

    public partial class Tool
    {
        [XmlIgnore]
        public ObservableTrackableCollection<Geometry> GeometryList => Geometries;
    }

    public partial class Geometry
    {
        [XmlIgnore]
        public ObservableTrackableCollection<CorrectorValue> CorrectorValueList => CorrectorValues;
    }
}
