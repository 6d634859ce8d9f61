using System.Globalization;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Number conversion in the culture of the user (TMCISOLanguageBase.DecodeG965Function.cs).</summary>
    internal static class CultureSpecific
    {
        internal static double StringToNumber(string _Text)
        {
            return double.Parse(_Text, NumberStyles.Float, CultureInfo.CurrentCulture);
        }
    }
}
