using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>Members the TMC base language's decoders (TMCISOLanguageBase.ApplyPassageParameters.cs, .DecodeG975Function.cs) read on a parsed element.</summary>
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary><see cref="CodeElement"/> under the name the G975 decoder (TMCISOLanguageBase.DecodeG975Function.cs) passes as the parameter element.</summary>
        public CodeElement Count { get { return this.CodeElement; } }

        /// <summary>Tag the G966 decoder (TMCISOLanguageBase.ApplyPassageParameters.cs) writes on the element it read ("HiddenParameter " and the rule number).</summary>
        public string HiddenParameter { get; set; }

        /// <summary>Word (address text) of the first element of a block's element list.</summary>
        public static string GetWord(ref List<SyntaxAnalyserCodeElement> _Elements)
        {
            return _Elements.First().CodeElement.Key.Value;
        }

        /// <summary>Code elements of a block's element list, in order; the decoders read the first.</summary>
        public static IEnumerable<CodeElement> GetParameter(ref List<SyntaxAnalyserCodeElement> _Elements)
        {
            return _Elements.Select(l_Element => l_Element.CodeElement);
        }
    }
}
