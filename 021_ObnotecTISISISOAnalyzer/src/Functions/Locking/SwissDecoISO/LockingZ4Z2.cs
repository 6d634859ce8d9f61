/*
 * Turns a locking call into machine action blocks by handing the work to a RockerLocking
 * configured with StopTeach and two fixed parameter names. Outside syntax checking, that
 * delegate's action blocks and exceptions are merged into one result tagged with this function and
 * the current indentation. A syntax-check pass produces no actions and only records a LOC_00002
 * exception naming the function and the parsing mode.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class LockingZ4Z2 : SimpleFunction
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult result = new InterpreterResult();

            result.Function = this;

            result.Indentation = _InterpretationData.Indentation;

            // Only a syntax-check pass skips delegation; every other parsing mode yields machine
            // actions.
            if (_InterpretationData.CurrentTypeOfParsing != TypesOfParsingEnum.SyntaxCheck)
            {
                RockerLocking rl = new RockerLocking();
                rl.FunctionCallback = this;
                rl.StopTeach = true;
                rl.FirstParameter = "HighSpeedOTP";
                rl.SecondParameter = "LockingUnti2";

                // ToList runs the delegate once, so both SelectMany passes below read the same
                // results instead of interpreting again.
                List<InterpreterResult> actionBlocks = rl.Interprete(_InterpretationData).ToList();

                // Action blocks from all delegated results are flattened, in order, into this
                // single result.
                foreach (ActionBlock ab in actionBlocks.SelectMany(ib => ib.ReturnValue))
                    result.ReturnValue.Add(ab);

                result.InterpreterExceptions.AddRange(actionBlocks.SelectMany(ib => ib.InterpreterExceptions));

            }
            else
            {
                // The exception arguments are the function name followed by the parsing mode.
                List<object> messageParams = new List<object>();
                messageParams.Add(((ISIS.ISOAnalyzer.Data.Tokens.IFunctionCodeElement)this).FunctionName);
                messageParams.Add(_InterpretationData.CurrentTypeOfParsing);
                List<object> traslatedParams = messageParams;
                InterpreterException iex = new InterpreterException("LOC_00002", traslatedParams.ToArray());
                iex.FunctionCallback = this;
                result.InterpreterExceptions.Add(iex);
            }

            result.IncrementIndentation(_InterpretationData.Indentation);

            // Exactly one result is returned, whichever branch ran.
            List<InterpreterResult> Result = new List<InterpreterResult>();
            Result.Add(result);

            return Result;

        }

        /// <summary>
        /// Each parsed call gets its own instance bound to its code element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            LockingZ4Z2 newFunction = new LockingZ4Z2();
            newFunction.FormulaCodeElement = _FunctionCodeElement;
            return newFunction;
        }
    }
}
