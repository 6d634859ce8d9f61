// Names under which the base languages' decoders (PtoLanguageBase.DecodeG938PTOFunction.cs, PtoLanguageBase.DecodeM14xPTOFunction.cs, TMCISOLanguageBase.DecodeG962Function.cs)
// test and read a parsed element: its address (the code element's key) and the code element itself.
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>True when the element's address is the given parameter character.</summary>
        public bool IsFunctionParameterCharacter(string _Character) { return this.CodeElement.Key.Value == _Character; }

        /// <summary>True when the element's address is the given function (parameter) name.</summary>
        public bool CompareToFunctionName(string _Name) { return this.CodeElement.Key.Value == _Name; }

        /// <summary>The code element (address and value) under the name the PTO M14x decoder uses.</summary>
        public CodeElement ExpressionElement { get { return this.CodeElement; } }
    }
}
