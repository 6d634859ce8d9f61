// The catalog view's undo and redo go through the open article catalog's history.
using System.Linq;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The article catalog of the open catalog document (null when none is open).</summary>
        public ToolArticleCatalog ArticleCatalog
        {
            get { return Documents?.OfType<ArticleCatalogDocument>().FirstOrDefault()?.ArticleCatalog; }
        }
    }

    internal static class ArticleCatalogStateNames
    {
        extension(ToolArticleCatalog _Catalog)
        {
            /// <summary>The catalog's history of changes (<see cref="ToolArticleCatalog.HistoryHandler"/>).</summary>
            public Obnotec.TISIS.CommandManager.CommandManager State => _Catalog.HistoryHandler;
        }
    }
}
