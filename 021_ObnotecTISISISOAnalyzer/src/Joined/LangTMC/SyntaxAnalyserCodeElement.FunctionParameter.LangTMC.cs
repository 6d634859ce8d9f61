using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>Names the TMC decoders (TMCISOLanguageBase.DwellAndIntegerVariableInitialization.cs, .DecodeG965Function.cs) give the parsed element.</summary>
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>The code element the function parameter is read from (<see cref="CodeElement"/>).</summary>
        public CodeElement FunctionParameter { get { return this.CodeElement; } }

        /// <summary>The value text of the element.</summary>
        public string Uid { get { return this.CodeElement.Value.Value; } }
    }
}
