using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Checks and defaults the TMC decoders (TMCISOLanguageBase.CuttingAndPartFeeding.cs) apply to a parameter read from the block: whether
    /// it holds a number, and a parameter that holds a given value.
    /// </summary>
    internal static class StringExtension
    {
        /// <summary>
        /// True when the parameter holds a number read from the block: a constant of a numeric type, not a variable or
        /// expression (whose value is only known when interpreted) and not an empty parameter (letter missing or unreadable).
        /// </summary>
        internal static bool IsReallyNumeric<T>(FunctionParameter<T> _Parameter)
        {
            if (_Parameter == null)
                return false;
            object l_Value = ((FunctionParameter)_Parameter).Value;
            switch (l_Value)
            {
                case int _:
                case long _:
                case short _:
                case double _:
                case float _:
                case decimal _:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>A parameter holding the given value (a default written by the decoder, read from no code element).</summary>
        internal static FunctionParameter<T> ToString<T>(T _Value)
        {
            return new FunctionParameter<T>(null, _Value, null);
        }
    }
}
