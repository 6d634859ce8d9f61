using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Whether two articles can stand on the machine together: the test the other rules run as
    /// MachineBase.IsUsed / IsCompatible (ArticleCompatibility).
    /// </summary>
    internal static class CompatibilityChecker
    {
        internal static bool AreToolsCompatible(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }
    }
}
