/*
 * Turns one code element into a rocker unlocking step, or into an interpreter exception when the
 * machine type is SWISS_DEN_R. Interprete builds a single result that holds the lock code elements
 * from GetLocks. It hands the unlocking to a RockerUnlocking action, set up from the G98/G99 cycle
 * state and the tool's Z4_In value, and copies that action's blocks and exceptions into the
 * result. CreateInstance binds a new instance to a given code element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class SwissDecoUnlockingChannel2Function : SimpleFunction
    {
        public SwissDecoUnlockingChannel2Function()
        { }


        /// <summary>
        /// Always returns a list with exactly one result, whichever branch runs.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult ResultBase = new InterpreterResult();
            ResultBase.AddReferenceFunction(this);
            ResultBase.AddCodeElements(GetLocks(_InterpretationData));

            // Every machine type except SWISS_DEN_R takes the unlocking path.
            if (_InterpretationData.MachineType != MachineTypes.SWISS_DEN_R)
            {
                RockerUnlocking unlockingAction = new RockerUnlocking();
                unlockingAction.AddEntryCodeElement(CodeElement);
                unlockingAction.IsG98 = _InterpretationData.General.G98_G99_IsCycleActive;
                // True only when Z4_In is exactly 0.
                unlockingAction.ApplyFirstSearchInTool = _InterpretationData.Tool.Z4_In == 0;
                unlockingAction.FirstCenter = new LinkedWord(
                    LetterCodes.Y,
                    23742);
                unlockingAction.FirstTarget = new LinkedWord(
                    LetterCodes.Y,
                    23747);

                // ToList evaluates Interprete once, so the two SelectMany passes below share the
                // same results instead of running the action again.
                IEnumerable<InterpreterResult> Results = unlockingAction.Interprete(_InterpretationData).ToList();
                foreach (ActionBlock ActBlock in Results.SelectMany(ActBl => ActBl.ActionBlocks))
                {
                    ResultBase.ActionBlocks.Add(ActBlock);
                }

                ResultBase.AddInterpreterExceptionsRange(Results.SelectMany(Re => Re.InterpreterExceptions));
            }
            else
            {
                List<object> Variables = new List<object>();
                Variables.Add(GetLocks(_InterpretationData));
                Variables.Add(_InterpretationData.MachineType);
                List<object> Arguments = Variables;

                // The exception's arguments are the lock elements followed by the machine type, in
                // that order.
                InterpreterException TwinException = new InterpreterException(30150, Arguments);
                TwinException.AddReferenceFunction(this);

                ResultBase.AddInterpreterExceptions(TwinException);
            }

            // Runs after either branch, so both the unlocking result and the exception result
            // carry the merged lock elements.
            ResultBase.MergeElements(GetLocks(_InterpretationData));
            List<InterpreterResult> _IncludingResults = new List<InterpreterResult>();
            _IncludingResults.Add(ResultBase);

            return _IncludingResults;
        }


        /// <summary>
        /// Makes a new object instead of reusing this one, so each code element gets its own
        /// instance bound through Clone.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SwissDecoUnlockingChannel2Function Clone = new SwissDecoUnlockingChannel2Function();
            Clone.Clone(_FunctionCodeElement);

            return Clone;
        }
    }
}
