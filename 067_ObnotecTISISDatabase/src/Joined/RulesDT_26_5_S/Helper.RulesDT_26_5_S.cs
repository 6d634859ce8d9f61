using System.Globalization;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// The IR name of an article, by which DT_26_5_SArticleRules looks up its position tables.
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// The IR name of the article group _ID: the group as invariant text, the key
        /// DT26_5ArticleRules looks its tables up with. _IRNumber is the machine's IR number the
        /// callers pass with it.
        /// </summary>
        internal static string CGetIRName(ref int _ID, int _IRNumber)
        {
            return _ID.ToString(CultureInfo.InvariantCulture);
        }
    }
}
