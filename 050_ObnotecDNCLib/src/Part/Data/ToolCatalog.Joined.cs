using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Other names PartFile uses for ToolCatalog members: the magazine position is the catalog's
    /// path.
    /// </summary>
    public partial class ToolCatalog
    {
        [XmlIgnore]
        public int MagazinePosition
        {
            get => Path;
            set => Path = value;
        }

        public void UpdateToolArticle(ObservableCollection<ToolArticle> _ToolArticles)
        {
            UptadeToolArticle(_ToolArticles);
        }

        public void InvertAxisPosition(Tool _Tool)
        {
            UpdateInvertingPosition(_Tool);
        }
    
        // Names the Part.ISO parsers and writers use: the catalog number and channel are the path,
        // the articles are the tool articles.

        [XmlIgnore]
        public int NumeroDeCatalogue
        {
            get => Path;
            set => Path = value;
        }

        [XmlIgnore]
        public int Channel
        {
            get => Path;
            set => Path = value;
        }

        [XmlIgnore]
        public ObservableTrackableCollection<ToolArticle> Articles
        {
            get => ToolArticles;
            set => ToolArticles = value;
        }
}
}
