using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database
{
    public abstract partial class MachineBase
    {
        /// <summary>
        /// The name under which the SwissST26 article rules call the article compatibility test
        /// (ArticleCompatibility, as TestCompatItemToCompatItem and the other rules' names).
        /// </summary>
        internal bool CompareToolArticle(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }
    }
}
