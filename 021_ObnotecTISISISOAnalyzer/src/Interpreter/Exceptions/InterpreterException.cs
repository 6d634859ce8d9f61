/*
 * Raises interpreter errors as an ISOAnalyzerException, passing the message and optional format
 * values to the base, with the second constructor also storing a block in Block.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    public partial class InterpreterException : Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException
    {
        public InterpreterException(string _Message, object[] _Values = null)
            : base(_Message, _Values)
        {
        }

        public InterpreterException(string _Message, Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block _Block, object[] _Values = null)
            : base(_Message, _Values)
        {
            Block = _Block;
        }
    }
}
