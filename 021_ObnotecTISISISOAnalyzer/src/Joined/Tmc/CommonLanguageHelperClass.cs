using System.Globalization;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Formatting helpers of the language functions.</summary>
    internal static class CommonLanguageHelperClass
    {
        /// <summary>The real value as text in the number format.</summary>
        internal static string FormatRealToString(ref double _Value, NumberFormatInfo _Format)
        {
            return _Value.ToString(_Format);
        }
    }
}
