/*
 * Interprets one code element as a rocker unlocking step, except on a SWISS_Deco_G32 machine,
 * where it records interpreter exception 30150 instead. Interprete gathers the lock code elements
 * from GetLocks into one result. It runs a RockerUnlocking action configured from the current
 * G98/G99 cycle flag and the tool's Z4_In value, then moves that action's blocks and exceptions
 * into the same result. CreateInstance yields a separate instance tied to a given code element.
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
    public class UnLockingZ1Z4 : SimpleFunction
    {
        public UnLockingZ1Z4()
        { }


        /// <summary>
        /// The returned list always holds exactly one result, built up in place by both branches.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult ResultBase = new InterpreterResult();
            ResultBase.AddReferenceFunction(this);
            ResultBase.AddCodeElements(GetLocks(_InterpretationData));

            // Only SWISS_Deco_G32 is refused; any other machine type is unlocked.
            if (_InterpretationData.MachineType != MachineTypes.SWISS_Deco_G32)
            {
                RockerUnlocking unlockingAction = new RockerUnlocking();
                unlockingAction.AddEntryCodeElement(CodeElement);
                unlockingAction.IsG98 = _InterpretationData.General.G98_G99_IsCycleActive;
                // Z4_In equal to 0 turns on the first search in the tool; any other value turns it
                // off.
                unlockingAction.ApplyFirstSearchInTool = _InterpretationData.Tool.Z4_In == 0;
                unlockingAction.FirstCenter = new LinkedWord(
                    LetterCodes.Y,
                    23742);
                unlockingAction.FirstTarget = new LinkedWord(
                    LetterCodes.Y,
                    23747);

                // The results are materialized once here, because they are read twice below, for
                // blocks and for exceptions.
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

                // The arguments hold the lock elements first and the machine type second.
                InterpreterException TwinException = new InterpreterException(30150, Arguments);
                TwinException.AddReferenceFunction(this);

                ResultBase.AddInterpreterExceptions(TwinException);
            }

            // Applies to both branches, after blocks or the exception have been added.
            ResultBase.MergeElements(GetLocks(_InterpretationData));
            List<InterpreterResult> _IncludingResults = new List<InterpreterResult>();
            _IncludingResults.Add(ResultBase);

            return _IncludingResults;
        }


        /// <summary>
        /// Each call returns a fresh instance bound to the given element, so this object is left
        /// unchanged.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            UnLockingZ1Z4 Clone = new UnLockingZ1Z4();
            Clone.Clone(_FunctionCodeElement);

            return Clone;
        }
    }
}
