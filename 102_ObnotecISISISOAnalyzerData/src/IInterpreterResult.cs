/*
 * Interpreter output: a list of action blocks, the IFunction produced, and separate error and
 * warning lists of ISOAnalyzerException, each one settable.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public interface IInterpreterResult
    {
        IList<ActionBlock> ActionBlocks { get; set; }

        IFunction Function { get; set; }

        List<ISOAnalyzerException> Errors { get; set; }

        List<ISOAnalyzerException> Warnings { get; set; }
    }
}
