// SwissDT26SII_ISO_A.EndOfBarTest (end-of-bar test decoder): the completion status it sets on the function and the token test it
// sets it from. No completion status stands on the functions: SetCompleteStatus throws (target not determined).
using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Whether the element's token is of the given token type.</summary>
        public bool IsTypeOfToken(int _TokenType)
        {
            return (int)this.CodeElement.Value.Type == _TokenType;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    internal static class CompleteStatusJoins
    {
        internal static void SetCompleteStatus(this IInterpretableFunction _Function, object _Status) { throw new NotSupportedException("IInterpretableFunction.SetCompleteStatus: target not determined"); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>
        /// Whether the element is the code of that address letter and number (SwissDT26SII_ISO_A.DecodeG962Function: <c>HasCode('S', 4852)</c>
        /// is the code S4852).
        /// </summary>
        public bool HasCode(char _Letter, int _Number)
        {
            double l_Value;
            return string.Equals(this.CodeElement.Key.Value, _Letter.ToString(), StringComparison.OrdinalIgnoreCase)
                && double.TryParse(this.CodeElement.Value.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out l_Value)
                && l_Value == _Number;
        }
    }
}
