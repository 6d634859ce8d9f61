// The tree names the main program's article catalog print reads: each level's
// children (generic article -> physical articles -> positions -> tools).
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    public partial class ToolArticleCatalog
    {
        /// <summary>The catalog's generic articles (<see cref="MachineToolArticles"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<GenericToolArticle> Children => MachineToolArticles;
    }

    public partial class GenericToolArticle
    {
        /// <summary>The article's physical articles (<see cref="PhysicalToolArticles"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<PhysicalToolArticle> Children => PhysicalToolArticles;
    }

    public partial class PhysicalToolArticle
    {
        /// <summary>The physical article's positions (<see cref="Positions"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<Position> Children => Positions;
    }

    public partial class Position
    {
        /// <summary>The position's tools (<see cref="Tools"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<Tool> Children => Tools;
    }
}
