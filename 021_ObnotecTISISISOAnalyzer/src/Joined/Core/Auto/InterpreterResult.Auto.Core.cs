using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>Values the function classes keep on the InterpreterResult that it does not declare.</summary>
    public partial class InterpreterResult
    {
        /// <summary>Value the function classes keep on the InterpreterResult (the dialects set or read it; nothing else declares it).</summary>
        public int ImmediateRun { get; set; }

        /// <summary>Value the function classes keep on the InterpreterResult (the dialects set or read it; nothing else declares it).</summary>
        public InterpretationDataGeneral InterpretationData { get; set; }

        /// <summary>Value the function classes keep on the InterpreterResult (the dialects set or read it; nothing else declares it).</summary>
        public bool IsRecalculateLimits { get; set; }

        /// <summary>Value the function classes keep on the InterpreterResult (the dialects set or read it; nothing else declares it).</summary>
        public IList<ActionBlock> StartActionBlock { get; set; }

        /// <summary>Value the function classes keep on the InterpreterResult (the dialects set or read it; nothing else declares it).</summary>
        public TimeSpan TimeExecution { get; set; }

        /// <summary>Value the function classes keep on the InterpreterResult (the dialects set or read it; nothing else declares it).</summary>
        public TimeSpan TimeExecutionEnd { get; set; }
    }
}
