using System.Globalization;
using System.Text.RegularExpressions;

namespace Obnotec.DNCLib.Common
{
    /// <summary>
    /// Text helpers the SwissST26 ISO parser calls.
    /// </summary>
    public static class FctUtils
    {
        private static readonly Regex s_LineBreakRegex = new Regex("\r\n|\r|\n");

        /// <summary>
        /// Turns every line break (CR LF, a lone CR or a lone LF) into CR LF.
        /// </summary>
        public static string NormalizeCRLF(string _Text)
        {
            return s_LineBreakRegex.Replace(_Text, "\r\n");
        }

        /// <summary>
        /// Reads a number written in the current culture (its decimal separator).
        /// </summary>
        public static double ParseAsDoubleCurrentCulture(this string _Text)
        {
            return double.Parse(_Text, NumberStyles.Float, CultureInfo.CurrentCulture);
        }
    }
}
