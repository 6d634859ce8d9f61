/*
 * Merges the action blocks, exceptions and command exceptions of several interpreter results into
 * one target result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class PartIdentificationGraving : SimpleFunction
    {
        /// <summary>
        /// Entries already in result stay first, and an empty refResults adds nothing.
        /// </summary>
        private static void CollectResults(InterpreterResult result, IEnumerable<InterpreterResult> refResults)
        {
            // Flattening keeps source order, so blocks of the first referenced result come before
            // those of the second.
            foreach (var actionBlock in refResults.SelectMany(r => r.ActionBlocks))
                result.ActionBlocks.Add(actionBlock);

            foreach (var exception in refResults.SelectMany(r => r.Exceptions))
                result.Exceptions.Add(exception);

            // Command exceptions go to their own collection, kept apart from Exceptions.
            foreach (var exception in refResults.SelectMany(r => r.CommandsExceptions))
                result.CommandsExceptions.Add(exception);
        }
    }
}
