// The parameter letters the G982 decoder of the TMC languages (TMCISOLanguageBase.DecodeG982Function.cs) compares a block's keys to and
// stores the cycle's parameters under, as FunctionParameter.I, .J, ...: each letter is the text its name spells.
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase
    {
        /// <summary>The parameter letters of a block, by their names (TMCISOLanguageBase.DecodeG982Function.cs).</summary>
        private static readonly ParameterLetters FunctionParameter = new ParameterLetters();

        /// <summary>Parameter letters of a block: each is the letter its name spells.</summary>
        private sealed class ParameterLetters
        {
            internal readonly string C = "C";
            internal readonly string I = "I";
            internal readonly string J = "J";
            internal readonly string L = "L";
            internal readonly string Q = "Q";
            internal readonly string R = "R";
        }
    }
}
