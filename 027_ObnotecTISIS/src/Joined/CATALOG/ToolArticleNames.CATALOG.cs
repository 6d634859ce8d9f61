using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// Names under which the tools views match a dragged library article with the catalog's articles:
    /// the article number is its Number (an int here, where the article rules of the database read a
    /// text under the same name), its synonym the reference text it is also known by.
    /// </summary>
    internal static class ToolArticleNames
    {
        extension(ToolArticle _Article)
        {
            public int ArticleNumber => _Article.Number;

            public string ArticleSynonym => _Article.Reference;
        }
    }
}
