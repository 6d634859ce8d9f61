// The tools view's library drop (ToolsMainView.ArticleDrag) names the library item kinds and the outcome of
// FindToolPosition under older names: a library "Tools" item is a tool article item, and a "Free"
// position is the outcome that lets the article be dropped (ArticleDropResult.Yes).
using Obnotec.TISIS.Library.Data;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>The kinds of library items the view accepts.</summary>
        private static class LibraryItemType
        {
            public const EnumLibraryElementType Tools = EnumLibraryElementType.ToolArticle;
        }

        /// <summary>The outcomes of <see cref="FindToolPosition(LibraryTool, Obnotec.DNCLib.Part.Data.ToolCatalog)"/> the drag over reads.</summary>
        private static class ToolPositionState
        {
            public const ArticleDropResult Free = ArticleDropResult.Yes;
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    internal static class ToolCorrectorNamesCatalog
    {
        extension(Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            /// <summary>The tool's corrector at the index, over its geometries in order; null when it has fewer.</summary>
            public Obnotec.DNCLib.Part.Data.CorrectorValue GetCorrector(int _Index)
            {
                return _Tool.Geometries == null ? null
                    : System.Linq.Enumerable.ElementAtOrDefault(
                        System.Linq.Enumerable.SelectMany(_Tool.Geometries, _G => (System.Collections.Generic.IEnumerable<Obnotec.DNCLib.Part.Data.CorrectorValue>)_G.CorrectorValues ?? new Obnotec.DNCLib.Part.Data.CorrectorValue[0]),
                        _Index);
            }
        }
    }
}
