using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using TISIS.TspkManager;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// Members the tools view's parts read on the view itself: the article lists it shows and the
    /// questions asked of the document's tool catalogues.
    /// </summary>
    public partial class ToolsMainView
    {
        private readonly ObservableCollection<ArticlePhysicalSupportFile> m_AllTools = new ObservableCollection<ArticlePhysicalSupportFile>();
        private readonly ObservableCollection<ToolArticle> m_StockTools = new ObservableCollection<ToolArticle>();

        /// <summary>The article files of the selected physical support.</summary>
        public ObservableCollection<ArticlePhysicalSupportFile> AllTools
        {
            get { return m_AllTools; }
        }

        /// <summary>The articles of the stock (library) offered beside them.</summary>
        public ObservableCollection<ToolArticle> StockTools
        {
            get { return m_StockTools; }
        }

        /// <summary>The tool catalogues of the document's part (none without a document).</summary>
        public ObservableTrackableCollection<ToolCatalog> ToolCatalogs
        {
            get { return Document != null && Document.PartFile != null ? Document.PartFile.ToolCatalogs : new ObservableTrackableCollection<ToolCatalog>(); }
        }

        /// <summary>Adds an article: opens the add-article window (<see cref="OpenAddToolArticleWindow"/>).</summary>
        private void AddNewToolArticle()
        {
            OpenAddToolArticleWindow();
        }

        /// <summary>Adds a tool to the catalogue of the selected article (<see cref="AddTool()"/>).</summary>
        private void AddNewToolCatalog()
        {
            AddTool();
        }

        /// <summary>The tool is in none of the document's articles yet.</summary>
        private bool IsNewTool(Tool _Tool)
        {
            return !ToolCatalogs.Any(_Catalog => _Catalog.ToolArticles.Any(_Article => _Article.Tools.Contains(_Tool)));
        }

        /// <summary>An article of the document already stands at the position.</summary>
        private bool ToolAlreadyExistAtPosition(int _Position)
        {
            return ToolCatalogs.Any(_Catalog => _Catalog.ToolArticles.Any(_Article => _Article.Position == _Position));
        }
    }

    internal static class ToolCatalogArticleNames
    {
        extension(ToolCatalog _Catalog)
        {
            /// <summary>
            /// The catalogue's articles in their order; set, the catalogue takes the given articles
            /// in the given order (<see cref="ToolCatalog.ToolArticles"/>).
            /// </summary>
            public ObservableCollection<ToolArticle> ToolArticle
            {
                get => new ObservableCollection<ToolArticle>(_Catalog.ToolArticles);
                set
                {
                    System.Collections.Generic.List<ToolArticle> l_Articles = value.ToList();
                    _Catalog.ToolArticles.Clear();
                    foreach (ToolArticle l_Article in l_Articles)
                    {
                        _Catalog.ToolArticles.Add(l_Article);
                    }
                }
            }
        }
    }
}
