using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Names under which the DT_13_5_HP_ article rules read the article, catalog and position
    /// model, as the DT_13_5_S_ rules read the same values: the Manager code is the article's
    /// type (TypeId), the ParametersManager the catalog of the path (CatalogId / Id).
    /// </summary>
    internal static partial class ArticleRulesNames
    {
        extension(ToolArticle _Article)
        {
            /// <summary>The article's Manager code (its number, as TypeId).</summary>
            public int Manager => _Article.Number;

            /// <summary>The catalog of the article is that of its path.</summary>
            public int ParametersManager => _Article.PathNumber;

            public string ArticleDesignation => _Article.Designation;

            /// <summary>Whether the article may be used where it stands (set by UsableToolArticle).</summary>
            public bool Enable
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }
        }

        extension(ToolCatalog _Catalog)
        {
            public int ParametersManager => _Catalog.Path;
        }

        extension(PositionDisplay _Position)
        {
            /// <summary>The Manager code of the item held at the position (as ToolType).</summary>
            public string Manager => _Position.ArticleNumber;

            /// <summary>Whether the chosen article may be placed at the position (set by SetPossiblePosition).</summary>
            public bool Enable
            {
                get => _Position.PossiblePosition;
                set => _Position.PossiblePosition = value;
            }
        }

        extension(ToolSystemDisplay _Display)
        {
            /// <summary>The tool system of the display stands for its catalog (the catalog of its path).</summary>
            public ToolSystem ToolCatalog => _Display.Toolsystem;
        }

        extension(ToolSystem _ToolSystem)
        {
            public int ParametersManager => _ToolSystem.PathNumber;

            /// <summary>An always-visible tool system is an HP one.</summary>
            public ToolCatalogType ToolCatalogType => _ToolSystem.AlwaysVisible ? ToolCatalogType.HP : ToolCatalogType.Optional;
        }
    }
}
