using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

// Names under which the DT_26_5_SII article rules read the article, catalog and position model,
// each standing for the declared member that holds the same value, as the sibling DT26_5 rules
// read it (ArticleGroup -> System, Spindle -> SubSystem2, ToolSystem -> Struktur, IndexSpindle /
// IndexPosition -> Val, the position's ArticleGroup -> Key, its ToolArticle -> Article, Enabled ->
// TisIsPossible / TisIsUsable; Status and IsUsable are the shared names).
// Two of the names stand, in the shared names (src\Joined\ArticleRules.Joins.cs), for other
// values: ToolArticle.System is the path there (CT20_5 compares it with the catalog's path) and
// PositionDisplay.Article the held article number (GT32_6). In this rule System is the article's
// group (its Number: the text keys of PositionForbidden / ADForbidden, compared with the
// positions' Key) and Article the article held at the position. So these names live in their
// own namespace, imported by DT_26_5_SIIArticleRules.cs alone (a using inside its namespace
// block, which takes precedence over the shared names for that file only).
namespace Obnotec.TISIS.Database.ArticleRules.DT_26_5_SIINames
{
    internal static class DT_26_5_SIIArticleRulesNames
    {
        extension(ToolArticle _Article)
        {
            /// <summary>The article's group: its number.</summary>
            public int System => _Article.Number;

            /// <summary>The path of the article (as its catalog's SubSystem2).</summary>
            public int SubSystem2 => _Article.PathNumber;

            /// <summary>The position number of the article.</summary>
            public int Val => _Article.Position;

            /// <summary>Whether the article may be used where it stands (set by UsableToolArticle).</summary>
            public bool TisIsUsable
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The catalog's path.</summary>
            public int SubSystem2 => _Catalog.Path;
        }

        extension(ToolSystemDisplay _Display)
        {
            /// <summary>The tool system of the display.</summary>
            public ToolSystem Struktur => _Display.Toolsystem;
        }

        extension(ToolSystem _ToolSystem)
        {
            /// <summary>The path of the tool system.</summary>
            public int SubSystem2 => _ToolSystem.PathNumber;
        }

        extension(PositionDisplay _Position)
        {
            /// <summary>The position number, matched with the articles' Val.</summary>
            public int Val => _Position.Position;

            /// <summary>The article number held at the position, the text form of the tables' keys.</summary>
            public string Key => _Position.ArticleNumber;

            /// <summary>The article held at the position.</summary>
            public ToolArticle Article => _Position.ToolArticle;

            /// <summary>Whether the selected article may be placed at the position.</summary>
            public bool TisIsPossible
            {
                get => _Position.PossiblePosition;
                set => _Position.PossiblePosition = value;
            }
        }
    }
}
