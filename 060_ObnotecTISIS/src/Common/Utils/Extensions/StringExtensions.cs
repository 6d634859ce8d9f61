/*
 * Removes accents by decomposing text to FormD, where "é" becomes "e" plus a combining acute, then
 * dropping the combining characters. A null input throws when Normalize is called.
 */
using System.Globalization;
using System.Text;

namespace Obnotec.TISIS.Common.Utils.Extensions
{
    /// <summary>
    /// System.String extensions
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Remove diacritics
        /// </summary>
        /// <param name="_String">Input string</param>
        /// <returns>String without diacritics</returns>
        public static string RemoveDiacritics(this string _String)
        {
            //-----------------------------------------------------------------------
            string vString;
            StringBuilder vStringBuilder = new();

            //-----------------------------------------------------------------------
            vString = _String.Normalize(NormalizationForm.FormD);

            for (int vI = 0; vI < vString.Length; vI++)
            {
                char vChar = vString[vI];
                // Only non-spacing marks are dropped; spacing and enclosing marks are kept.
                if (CharUnicodeInfo.GetUnicodeCategory(vChar) == UnicodeCategory.NonSpacingMark)
                {
                    continue;
                }
                else
                {
                    vStringBuilder.Append(vChar);
                }
            }

            // The result is not recomposed, so characters that decompose without a non-spacing
            // mark stay split into their parts.
            return vStringBuilder.ToString();
        }
    }
}
