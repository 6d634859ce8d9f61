using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    /// <summary>
    /// Contract of the code interpreter (implemented by <see cref="Interpreter"/>) as the channel
    /// states and functions see it.
    /// </summary>
    public interface IInterpreter
    {
        /// <summary>
        /// Functions that suspended the interpretation of their channel and are resumed on the
        /// next pass.
        /// </summary>
        IList<IInterpretableFunction> ResumeInterpretationFunctions { get; }
    }
}
