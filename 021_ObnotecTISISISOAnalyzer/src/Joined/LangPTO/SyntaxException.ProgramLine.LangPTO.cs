// Forms in which the PTO decoders (PtoLanguageBase.cs, .GAuxFunctionsAndThreadingMove.cs) tie a syntax error to its program line.
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions
{
    public partial class SyntaxException
    {
        /// <summary>Syntax error on the given program line.</summary>
        public SyntaxException(string _Message, int _Line)
            : this(_Message, null)
        {
            this.Block = new Block() { Line = _Line };
        }

        /// <summary>Ties the error to the block (program line) it was found on.</summary>
        public void AddFileInformation(Block _Block)
        {
            this.Block = _Block;
        }
    }
}
