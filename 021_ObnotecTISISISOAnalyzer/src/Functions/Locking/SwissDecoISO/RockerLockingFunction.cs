/*
 * Turns one parsed program function into a single interpreter result that holds a Y2-axis rocker
 * locking action. Interprete records the instruction and its sequence range first. For any line
 * that is not a label, it configures a RockerLocking step with the MOVE action and two fixed
 * numeric values. It then interprets that step and merges the step's results and exceptions into
 * its own result. Label lines instead get a not-defined-for-machine exception. CreateInstance
 * produces a separate instance per code element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class RockerLockingFunction : SimpleFunction
    {
        public RockerLockingFunction()
        {
        }

        /// <summary>
        /// Always returns a one-element list, and failures appear as exceptions inside that result.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult returnedResults = CreateInterpreterResults();
            AddInstructionToInterpreterResults(returnedResults, this);
            AddSequenceToInterpreterResults(returnedResults, GetRange(_InterpretationData));

            // Labels carry no machine action, so they take the exception path below.
            if (LineType != LineTypes.LineTypesValue.Label)
            {
                RockerLocking stepY1 = new RockerLocking();
                stepY1.AddPropertiesAsOneLine(" Y2 axis", this as FunctionWithoutParameters);

                stepY1.TypeOfAction = TypeOfActions.MOVE;
                stepY1.MachineCommandIndex = 33620;
                // The command index and unlocking values differ from the Z1/Z2 function's values,
                // and this pair is what gives this function its distinct machine action.
                stepY1.Unlocking = 23715;

                // Materialising the step's output once keeps both the results pass and the
                // exceptions pass on a single interpretation.
                var instructions = stepY1.Interprete(_InterpretationData).ToList();
                foreach (var actionBlock in instructions.SelectMany(i => i.Results))
                    AddResultToInterpreterResults(returnedResults, actionBlock);
                AddExceptionsToInterpreterResult(returnedResults, instructions.SelectMany(i => i.Exceptions));
            }
            else
            {
                // Parámetros
                List<object> parameters = new List<object>();
                // The two parameters are joined with ": " and then placed into "{0}. {1}: {2}"
                // together with the current LineType.
                parameters.Add(ViewerTexts.GetText("FunctionsInMachineActions") + ": " + ViewerTexts.GetText("LockingY2Y1Rocker"));
                parameters.Add(_InterpretationData);
                // Información de la excepción
                InterpreterException generatedException = new InterpreterException(ViewerTexts.GetText("Exception_NotDefinedValueForMachine"), string.Format("{0}. {1}: {2}", string.Join(": ", parameters), ViewerTexts.GetText("LineType"), LineType), this);
                // Añadimos la excepción generada
                AddExceptionsToInterpreterResult(returnedResults, generatedException);
            }

            // The sequence range is recorded again after whichever branch ran.
            AddSequenceToInterpreterResults(returnedResults, GetRange(_InterpretationData));

            List<InterpreterResult> returnedValue = new List<InterpreterResult>();
            returnedValue.Add(returnedResults);
            return returnedValue;
        }

        /// <summary>
        /// This is a factory: it returns a fresh RockerLockingFunction attached to the given code
        /// element and leaves this instance unchanged.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            RockerLockingFunction functionInstance = new RockerLockingFunction();
            functionInstance.CodeElement = _FunctionCodeElement;

            return functionInstance;
        }
    }
}
