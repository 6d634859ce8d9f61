namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    public partial class InterpreterException
    {
        /// <summary>
        /// Message key of the error raised when a variable is read that no store holds.
        /// </summary>
        public const string VariableNameNotExists = nameof(VariableNameNotExists);

        /// <summary>
        /// Message key of the detail that names the missing variable.
        /// </summary>
        public const string VariableNotExists = nameof(VariableNotExists);

        /// <summary>
        /// Program line the error is reported on, when it is known without a block.
        /// </summary>
        public int? LineNumber { get; set; }

        /// <summary>
        /// Error reported on a program line.
        /// </summary>
        public InterpreterException(string _Message, object[] _Values, int? _LineNumber)
            : this(_Message, _Values)
        {
            this.LineNumber = _LineNumber;
        }

        /// <summary>
        /// Error whose message takes one value (the callers pass a single number or name).
        /// </summary>
        public InterpreterException(string _Message, object _Value)
            : this(_Message, new object[] { _Value })
        {
        }

        /// <summary>
        /// Error on a block whose message takes one value.
        /// </summary>
        public InterpreterException(string _Message, Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block _Block, object _Value)
            : this(_Message, _Block, new object[] { _Value })
        {
        }
    }
}
