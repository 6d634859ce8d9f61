using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Names under which DT_26_5_SArticleRules reads the article, catalog and tool system: each
    /// stands for the declared member that DT26_5ArticleRules reads for the same job (Spindle,
    /// ArticleGroup, IndexSpindle).
    /// </summary>
    internal static class DT_26_5_SArticleRulesNames
    {
        extension(ToolCatalog _Catalog)
        {
            /// <summary>The catalog's side (revolver) is its path.</summary>
            public int Side => _Catalog.Path;
        }

        extension(ToolSystem _ToolSystem)
        {
            public int RevolverSide => _ToolSystem.PathNumber;
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The article's group number, from which its IR name is made.</summary>
            public int ID => _Article.Number;

            public int Location => _Article.PathNumber;

            public int Pos => _Article.Position;

            /// <summary>Whether the article may be used where it stands (set by UsableToolArticle).</summary>
            public bool Fixed
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }
        }
    }
}
