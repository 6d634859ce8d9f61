using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    public partial class Interpreter
    {
        /// <summary>
        /// Functions that suspended the interpretation of their channel; they are resumed on the
        /// next pass.
        /// </summary>
        public IList<IInterpretableFunction> ResumeInterpretationFunctions { get; } = new List<IInterpretableFunction>();

        /// <summary>Errors of the interpretation (<see cref="InterpretationErrors"/>).</summary>
        public List<InterpreterException> InterpreterExceptions
        {
            get { return this.InterpretationErrors; }
        }

        /// <summary>Errors of the interpretation (<see cref="InterpretationErrors"/>).</summary>
        public List<InterpreterException> Exceptions
        {
            get { return this.InterpretationErrors; }
        }
    }
}
