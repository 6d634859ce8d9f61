// The add-article window searches the article codes as text (l_ToolArticle.Code.Contains(term)), and the
// tools view's paste asks whether the target tool slot is valid (ToolDbQuery.IsValid: an enabled tool).
namespace Obnotec.TISIS.Controls.AddArticle
{
    internal static class ArticleCodeSearchCatalog
    {
        extension(int _Code)
        {
            /// <summary>True when the code written out (invariant culture) contains the searched text.</summary>
            public bool Contains(string _Text)
            {
                return _Code.ToString(System.Globalization.CultureInfo.InvariantCulture).Contains(_Text ?? string.Empty);
            }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>Checks on the tools of the view.</summary>
    internal static class ToolDbQuery
    {
        /// <summary>A tool slot is valid when it holds an enabled tool.</summary>
        public static bool IsValid(Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            return _Tool != null && _Tool.IsEnabled;
        }
    }
}
