using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>
    /// Values the move, mode and locking functions keep on a result that InterpreterResult.cs does not declare.
    /// </summary>
    public partial class InterpreterResult
    {
        /// <summary>Result of the function.</summary>
        public InterpreterResult(IFunction _Function)
            : this()
        {
            this.Function = _Function;
        }

        /// <summary>Action type of the command, taken from the interpretation data.</summary>
        public object ActionType { get; set; }

        /// <summary>Channel the result belongs to.</summary>
        public int ChannelIndex { get; set; }

        /// <summary>Lock elements of the channel the function handed to the result.</summary>
        public List<LockElement> LockElements { get; } = new List<LockElement>();

        /// <summary>Channel interpretation data the result refers to.</summary>
        public List<InterpretationDataChannel> ChannelResults { get; } = new List<InterpretationDataChannel>();
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    public partial class InterpreterResult
    {
        /// <summary>Code element the result comes from.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement SourceCode { get; set; }

        /// <summary>Code element of the function that follows.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement NextCodeElement { get; set; }

        /// <summary>File name of the machine's library the result was computed with.</summary>
        public string Library { get; set; }

        /// <summary>Verbosity of the messages of the result.</summary>
        public int Verbosity { get; set; }

        /// <summary>How strictly the action blocks of the result are executed.</summary>
        public EnumActionBlockExecutionMode ActionBlockExecutionMode { get; set; }
    }
}
