using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// The names under which the tools view reads an identifier entry: its identifier (Id, Value:
    /// the index it stands for, <see cref="OriginIndex"/>) and how it is shown (Type, <see cref="DisplayType"/>).
    /// </summary>
    public partial class IdentifierDisplay
    {
        public int Id
        {
            get { return OriginIndex; }
        }

        public int Value
        {
            get { return OriginIndex; }
        }

        public EnumIdentifierDisplayType Type
        {
            get { return DisplayType; }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>The tool catalogues of the document (<see cref="ToolCatalogs"/>).</summary>
        public ObservableTrackableCollection<ToolCatalog> ToolCatalogCollection
        {
            get { return ToolCatalogs; }
        }
    }

    internal static class ToolCatalogItemNames
    {
        extension(ToolCatalog _Catalog)
        {
            /// <summary>Takes the article out of the catalogue when the catalogue holds it.</summary>
            public void UnSetItem(ToolArticle _Article)
            {
                if (_Article != null && _Catalog.ToolArticles.Contains(_Article))
                {
                    _Catalog.ToolArticles.Remove(_Article);
                }
            }
        }
    }
}
