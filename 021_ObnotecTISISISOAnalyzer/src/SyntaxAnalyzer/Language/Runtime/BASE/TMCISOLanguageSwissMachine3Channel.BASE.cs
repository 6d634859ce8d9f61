using System;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    /// <summary>Names the 3-channel Swiss language (TMCISOLanguageSwissMachine3Channel.cs) uses that no part of the code base declares.</summary>
    public partial class TMCISOLanguageSwissMachine3Channel
    {
        /// <summary>
        /// Whether the element's value is a number (G915 and G901 type 2 check the O word with it and do not use the answer). What the
        /// second argument changes is not shown by the callers; it does not change the answer.
        /// </summary>
        protected bool IsNumber(SyntaxAnalyserCodeElement _Element, bool _Option)
        {
            double l_Value;
            return _Element != null && _Element.CodeElement != null && _Element.CodeElement.Value != null
                && double.TryParse(_Element.CodeElement.Value.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out l_Value);
        }

        /// <summary>The M code's number without its deviation part: nothing shows how that part is written, so the target is not determined.</summary>
        private string GetCodeWithoutEcart(CodeElement _Code)
        {
            throw new NotSupportedException("TMCISOLanguageSwissMachine3Channel.GetCodeWithoutEcart: target not determined");
        }

        /// <summary>The machine's system parameters (the default part number CONSTANTE_P): hidden constants, so this reader throws.</summary>
        private sealed class SystemParameters
        {
            internal static SystemParameters Instance { get { throw new NotSupportedException("SystemParameters: hidden constants, not available."); } }

            internal object GetParameterValue(string _Key) { throw new NotSupportedException("SystemParameters.GetParameterValue: hidden constants, not available."); }
        }

        private static class TMCSystemParameterProvider
        {
            internal static string CONSTANTE_P { get { throw new NotSupportedException("TMCSystemParameterProvider.CONSTANTE_P: hidden constant, not available."); } }
        }
    }
}
