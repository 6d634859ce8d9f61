/*
 * Turns one parsed program function into a single interpreter result that carries a Z2-axis rocker
 * locking machine action. Interprete first records the instruction and its sequence range. On
 * non-label lines it builds a RockerLocking step with the MOVE action and fixed command and
 * unlocking values, then runs that step and copies the step's results and exceptions into the
 * result. On label lines it records an exception instead. CreateInstance gives each code element
 * its own instance.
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
    public class LockingZ1Z2 : SimpleFunction
    {
        public LockingZ1Z2()
        {
        }

        /// <summary>
        /// Errors are added to the returned result instead of being thrown here, and the returned
        /// list always holds exactly one result.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult returnedResults = CreateInterpreterResults();
            AddInstructionToInterpreterResults(returnedResults, this);
            AddSequenceToInterpreterResults(returnedResults, GetRange(_InterpretationData));

            // A label line has no machine action, so it falls to the else branch.
            if (LineType != LineTypes.LineTypesValue.Label)
            {
                RockerLocking stepY1 = new RockerLocking();
                stepY1.AddPropertiesAsOneLine(" Z2 axis", this as FunctionWithoutParameters);

                stepY1.TypeOfAction = TypeOfActions.MOVE;
                // These fixed values are what set this Z2 step apart from the Y2 variant, which
                // uses other numbers.
                stepY1.MachineCommandIndex = 23742;
                stepY1.Unlocking = 33625;

                // ToList runs the step's interpretation once, so the two SelectMany passes over
                // results and exceptions read the same output.
                var instructions = stepY1.Interprete(_InterpretationData).ToList();
                foreach (var actionBlock in instructions.SelectMany(i => i.Results))
                    AddResultToInterpreterResults(returnedResults, actionBlock);
                AddExceptionsToInterpreterResult(returnedResults, instructions.SelectMany(i => i.Exceptions));
            }
            else
            {
                // Parámetros
                List<object> parameters = new List<object>();
                // With texts A and B, the message becomes "A: B: <data>. <LineType text>: Label".
                parameters.Add(ViewerTexts.GetText("FunctionsInMachineActions") + ": " + ViewerTexts.GetText("LockingZ1Z2"));
                parameters.Add(_InterpretationData);
                // Información de la excepción
                InterpreterException generatedException = new InterpreterException(ViewerTexts.GetText("Exception_NotDefinedValueForMachine"), string.Format("{0}. {1}: {2}", string.Join(": ", parameters), ViewerTexts.GetText("LineType"), LineType), this);
                // Añadimos la excepción generada
                AddExceptionsToInterpreterResult(returnedResults, generatedException);
            }

            // The range is added again after the step's output or exception.
            AddSequenceToInterpreterResults(returnedResults, GetRange(_InterpretationData));

            List<InterpreterResult> returnedValue = new List<InterpreterResult>();
            returnedValue.Add(returnedResults);
            return returnedValue;
        }

        /// <summary>
        /// Each call returns a new object bound to the given element, so instances never share a
        /// CodeElement.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            LockingZ1Z2 functionInstance = new LockingZ1Z2();
            functionInstance.CodeElement = _FunctionCodeElement;

            return functionInstance;
        }
    }
}
