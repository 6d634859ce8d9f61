// Names the PTO decoders (PtoLanguageBase.GAuxFunctionsAndThreadingMove.cs, .LoadTurningPassageParameters.cs) read on a syntax element.
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Program line of the element's block (0 without block).</summary>
        public int LINE
        {
            get { return this.CodeElement.Block != null ? this.CodeElement.Block.Line : 0; }
        }

        /// <summary>Type of the wrapped code element (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement.Type"/>).</summary>
        public EnumCodeElementType CodeType
        {
            get { return this.CodeElement.Type; }
        }
    }
}
