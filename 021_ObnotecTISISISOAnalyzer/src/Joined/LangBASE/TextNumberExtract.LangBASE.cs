using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Reads the number written in a text, as the base language's M-code treatment (ISOLanguageBase.MCodeTreatment.cs) reads the value of
    /// an M code ("M:2" gives 2) and the number of a channel key.
    /// </summary>
    internal static class TextNumberExtract
    {
        private static readonly Regex NumberPattern = new Regex(@"[-+]?\d+(\.\d+)?", RegexOptions.CultureInvariant);

        /// <summary>The first number written in the text, as <typeparamref name="T"/>; the type's default when the text holds none.</summary>
        internal static T Extract<T>(this string _Text)
        {
            T l_Value;
            _Text.Extract<T>(out l_Value);
            return l_Value;
        }

        /// <summary>Reads the first number written in the text as <typeparamref name="T"/>; false (and the type's default) when the text holds none.</summary>
        internal static bool Extract<T>(this string _Text, out T _Value)
        {
            _Value = default(T);
            if (_Text == null)
            {
                return false;
            }
            Match l_Match = NumberPattern.Match(_Text);
            if (!l_Match.Success)
            {
                return false;
            }
            double l_Number = double.Parse(l_Match.Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            _Value = (T)Convert.ChangeType(l_Number, typeof(T), CultureInfo.InvariantCulture);
            return true;
        }
    }
}
