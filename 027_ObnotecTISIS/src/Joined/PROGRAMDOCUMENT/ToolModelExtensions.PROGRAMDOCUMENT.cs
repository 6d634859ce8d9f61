// Names the document tool manager reads on the part's tool model, joined to the
// members that hold them.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Document
{
    public static class ToolArticleDocumentExtensions
    {
        extension(ToolArticle _Article)
        {
            /// <summary>The article's tools (<see cref="ToolArticle.Tools"/>).</summary>
            public ObservableTrackableCollection<Tool> ToolsList => _Article.Tools;

            /// <summary>The article's position in the magazine (<see cref="ToolArticle.Position"/>).</summary>
            public int MagazinePosition => _Article.Position;

            /// <summary>The article's magazine (<see cref="ToolArticle.NumberMagasin"/>).</summary>
            public int MagazineNumber => _Article.NumberMagasin;

            /// <summary>The article's position (<see cref="ToolArticle.Position"/>).</summary>
            public int PositionNumber => _Article.Position;

            /// <summary>The article's number (<see cref="ToolArticle.Number"/>).</summary>
            public int ArticleNumber => _Article.Number;
        }

        extension(Tool _Tool)
        {
            /// <summary>The number of the article the tool belongs to.</summary>
            public int ToolArticleNumber
            {
                get
                {
                    ToolArticle article = _Tool.ToolArticle ?? _Tool.Article;
                    return article != null ? article.Number : 0;
                }
            }
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The catalog's articles (<see cref="ToolCatalog.ToolArticles"/>).</summary>
            public ObservableTrackableCollection<ToolArticle> ToolArticleCollection
            {
                get => _Catalog.ToolArticles;
                set => _Catalog.ToolArticles = value;
            }

            /// <summary>The catalog's articles in stored order (<see cref="ToolCatalog.ToolArticles"/>).</summary>
            public ObservableTrackableCollection<ToolArticle> UnSortedToolArticles
            {
                get => _Catalog.ToolArticles;
                set => _Catalog.ToolArticles = value;
            }

            /// <summary>The catalog's articles (<see cref="ToolCatalog.ToolArticles"/>).</summary>
            public ObservableTrackableCollection<ToolArticle> ToolsArticles => _Catalog.ToolArticles;

            /// <summary>The catalog's identifier (<see cref="ToolCatalog.Id"/>).</summary>
            public int ID => _Catalog.Id;

            /// <summary>The part cycle (channel) the catalog belongs to (<see cref="ToolCatalog.Channel"/>).</summary>
            public int PartCycle => _Catalog.Channel;

            /// <summary>The catalog's articles ordered by position.</summary>
            public IEnumerable<ToolArticle> GetOrderedToolArticle()
            {
                return _Catalog.ToolArticles.OrderBy(a => a.Position).ToList();
            }

            /// <summary>Adds an article at the end of the catalog.</summary>
            public void Add(ToolArticle _Article)
            {
                _Catalog.ToolArticles.Add(_Article);
            }

            /// <summary>Removes every article of the catalog.</summary>
            public void Clear()
            {
                _Catalog.ToolArticles.Clear();
            }
        }

        extension(PartFile _File)
        {
            /// <summary>The part's programs (<see cref="PartFile.Programs"/>).</summary>
            public ObservableCollection<Program> ProgramList => _File.Programs;

            /// <summary>The part's tool catalogs ordered by identifier.</summary>
            public IEnumerable<ToolCatalog> GetOrderedToolCatalog()
            {
                return _File.ToolCatalogs.OrderBy(c => c.Id).ToList();
            }
        }

        extension(ToolSystemDisplay _Display)
        {
            /// <summary>Identifier of the displayed tool system.</summary>
            public int ToolSystemId => _Display.ToolSystem != null ? _Display.ToolSystem.Identifier : 0;

            /// <summary>The position displays of the tool system (<see cref="ToolSystemDisplay.PositionDisplays"/>).</summary>
            public ObservableCollection<PositionDisplay> PositionDisplayStates => _Display.PositionDisplays;

            /// <summary>The position displays of the tool system (<see cref="ToolSystemDisplay.PositionDisplays"/>).</summary>
            public ObservableCollection<PositionDisplay> TotalPositions => _Display.PositionDisplays;
        }

        extension(PositionDisplay _Position)
        {
            /// <summary>The position's number (<see cref="PositionDisplay.Position"/>).</summary>
            public int PositionCode => _Position.Position;
        }
    }
}
