/*
 * Turns an unlocking call into machine action blocks by delegating to a RockerUnlocking set up
 * with StopTeach and two fixed parameter names. When the parse is not a syntax check, every action
 * block and exception from the delegate is gathered into a single result carrying this function
 * and the current indentation. During a syntax check no actions are built, and a LOC_00002
 * exception records the function name and parsing mode instead.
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
    public class UnLockingC1C4 : SimpleFunction
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult result = new InterpreterResult();

            result.Function = this;

            result.Indentation = _InterpretationData.Indentation;

            // Any parsing mode other than a syntax check delegates to the unlocking routine.
            if (_InterpretationData.CurrentTypeOfParsing != TypesOfParsingEnum.SyntaxCheck)
            {
                RockerUnlocking ru = new RockerUnlocking();
                ru.FunctionCallback = this;
                ru.StopTeach = true;
                ru.FirstParameter = "UnLockingFast";
                ru.SecondParameter = "UnLockingSlow";

                // Materialising the results once keeps the two flattening passes below from
                // re-running the delegate.
                List<InterpreterResult> actionBlocks = ru.Interprete(_InterpretationData).ToList();
                // Blocks from all delegated results keep their order when merged into this one
                // result.
                foreach (ActionBlock ab in actionBlocks.SelectMany(ib => ib.ReturnValue))
                    result.ReturnValue.Add(ab);

                result.InterpreterExceptions.AddRange(actionBlocks.SelectMany(ib => ib.InterpreterExceptions));

            }
            else
            {
                // Arguments for LOC_00002 are the function name first, then the parsing mode.
                List<object> messageParams = new List<object>();
                messageParams.Add(((ISIS.ISOAnalyzer.Data.Tokens.IFunctionCodeElement)this).FunctionName);
                messageParams.Add(_InterpretationData.CurrentTypeOfParsing);
                List<object> traslatedParams = messageParams;
                InterpreterException iex = new InterpreterException("LOC_00002", traslatedParams.ToArray());
                iex.FunctionCallback = this;
                result.InterpreterExceptions.Add(iex);
            }

            result.IncrementIndentation(_InterpretationData.Indentation);

            // The caller always receives a single-element list.
            List<InterpreterResult> Result = new List<InterpreterResult>();
            Result.Add(result);

            return Result;

        }

        /// <summary>
        /// Returns a fresh instance tied to the given code element rather than reusing this one.
        /// </summary>
        public override IInterpretableFunction CreateInstance(ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            UnLockingC1C4 newFunction = new UnLockingC1C4();
            newFunction.FormulaCodeElement = _FunctionCodeElement;
            return newFunction;
        }
    }
}
