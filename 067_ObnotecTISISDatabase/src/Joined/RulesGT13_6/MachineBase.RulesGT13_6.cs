using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database
{
    public abstract partial class MachineBase
    {
        /// <summary>
        /// Other name under which the GT13_6 article rules call the compatibility test of two
        /// articles (TestToolCompatibility in GT13V3_6).
        /// </summary>
        internal bool GetTypePosition(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }
    }
}
