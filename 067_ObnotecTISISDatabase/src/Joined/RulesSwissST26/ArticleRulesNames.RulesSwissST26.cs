using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Names under which the SwissST26 article rules read the article, catalog and tool-system
    /// model: each stands for the declared member that holds the same value (the catalog is that of
    /// the path, as ToolArticle.CatalogId and ToolSystem.CatalogId).
    /// </summary>
    internal static class ArticleRulesNames
    {
        extension(ToolArticle _Article)
        {
            /// <summary>The article's position number.</summary>
            public int PositionID => _Article.Position;

            public int MachineFormatID => _Article.PathNumber;

            /// <summary>Whether the article may be used where it stands (set by UsableToolArticle).</summary>
            public bool UsableTool
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }
        }

        extension(ToolCatalog _Catalog)
        {
            public int MachineFormatID => _Catalog.Path;
        }

        extension(ToolSystem _ToolSystem)
        {
            public int MachineFormatID => _ToolSystem.PathNumber;
        }

        extension(Obnotec.TISIS.Database.Model.ToolSystemDisplay _Display)
        {
            /// <summary>The tool system of the display.</summary>
            public ToolSystem ToolSystem1 => _Display.Toolsystem;
        }
    }
}
