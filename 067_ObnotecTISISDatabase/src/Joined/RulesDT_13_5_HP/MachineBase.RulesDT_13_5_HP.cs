using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// The name under which the DT_13_5_HP_ article rules call the article-to-article test.
    /// </summary>
    public abstract partial class MachineBase
    {
        internal bool MatchArticleAndArticlesType(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }
    }
}
