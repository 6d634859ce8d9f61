using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Names under which the GT13_6 article rules read the article, catalog and tool system (as
    /// GT13V3_6 reads the same values under ArticleCode, MachineId, WorkingToolArticle and
    /// PositionDisplays): the sub-machine is the path.
    /// </summary>
    internal static partial class ArticleRulesNames
    {
        extension(ToolArticle _Article)
        {
            /// <summary>The article code (its number).</summary>
            public int Code => _Article.Number;

            public int SubMachine => _Article.PathNumber;

            /// <summary>Whether the article may be chosen (set by UsableToolArticle).</summary>
            public bool CanSelect
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }
        }

        extension(ToolCatalog _Catalog)
        {
            public int SubMachine => _Catalog.Path;
        }

        extension(ToolSystem _ToolSystem)
        {
            public int SubMachine => _ToolSystem.PathNumber;
        }

        extension(ToolSystemDisplay _Display)
        {
            public ObservableCollection<PositionDisplay> Position => _Display.PositionDisplays;
        }
    }
}
