using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>Values the function classes keep on the InterpreterException that it does not declare.</summary>
    public partial class InterpreterException
    {
        /// <summary>Value the function classes keep on the InterpreterException (the dialects set or read it; nothing else declares it).</summary>
        public string AdditionalInformation { get; set; }

        /// <summary>Value the function classes keep on the InterpreterException (the dialects set or read it; nothing else declares it).</summary>
        public IInterpretableFunction Function { get; set; }
    }
}
