// The presence test the SwissDT26-NCE decoders run on a parameter before they write its default
// (IsValidNumber, VariableCheck, LoadVariable, IsDynamic, IsValueHasBeenSet, CheckIfIsCalled; IsNotAssigned is its negation).
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    internal static class SwissDT26NCEValues
    {
        /// <summary>
        /// Whether the decoder gave the value: a parameter holds a value, a decoded parameter holds a parameter with a value,
        /// a number is not NaN.
        /// </summary>
        internal static bool IsGiven(object _Value)
        {
            switch (_Value)
            {
                case null:
                    return false;
                case FunctionParameter l_Parameter:
                    return l_Parameter.HasValue;
                case DecodedParameter<double> l_Double:
                    return l_Double.Parameter != null && l_Double.Parameter.HasValue;
                case DecodedParameter<int> l_Int:
                    return l_Int.Parameter != null && l_Int.Parameter.HasValue;
                case double l_Number:
                    return !double.IsNaN(l_Number);
                default:
                    return true;
            }
        }
    }
}
