/*
 * Interprets a Swiss-decolletage locking instruction as a mirror lock by handing it to a
 * MirrorLocking and merging that helper's output into one result. Its steps are the same as the
 * rocker variant's: a transition and a single machine-state action come first, then either
 * delegation or, on SDVI, a recorded exception. After that, the execution time is computed and the
 * result is returned alone in a list. The axis names from the string resources are assigned to
 * first and second in the opposite order from the rocker variant.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class LockingY2Y1Mirror : SimpleFunction
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult interpreterResult = new InterpreterResult();
            interpreterResult.AddTransition(this);
            interpreterResult.AddSingleAction(_InterpretationData.MachineState);

            // An SDVI machine skips the mirror helper and goes to the else branch, which records
            // the error.
            if (_InterpretationData.MachineType != MachineTypeEnum.SDVI)
            {
                MirrorLocking mirrorLocking = new MirrorLocking();
                mirrorLocking.Name = this.Name;
                mirrorLocking.SwissDecolocking = true;
                // The resource 33620 becomes the first axis here, while the rocker variant makes
                // it the second.
                mirrorLocking.FirstAxis = StringResources.GetMessage(33620);
                mirrorLocking.SecondAxis = StringResources.GetMessage(23715);

                List<InterpreterResult> results = mirrorLocking.Interprete(_InterpretationData).ToList();

                foreach (ActionBlock actionBlock in results.SelectMany(cc => cc.ActionBlocks))
                    interpreterResult.ActionBlocks.Add(actionBlock);

                // The helper's exceptions are flattened into this result's inner exceptions and
                // are not rethrown, so interpretation goes on.
                interpreterResult.InterpreterException.InnerExceptions.AddRange(results.SelectMany(cd => cd.InterpreterException));
            }
            else
            {
                List<object> list = new List<object>();
                list.Add(this.GetType());
                list.Add(_InterpretationData.MachineType);
                List<object> main = list;
                List<InterpreterException> innerExceptions = interpreterResult.InterpreterException.InnerExceptions;
                // The message comes from resource 33518, with this function's runtime type and the
                // rejected machine type passed as its arguments.
                InterpreterException interpreterException = new InterpreterException(StringResources.GetMessage(33518), main.ToArray());
                interpreterException.AddFunction(this.Name);
                innerExceptions.Add(interpreterException);
            }

            interpreterResult.ComputeFinalExecutionTimefromActionBlocks(_InterpretationData.MachineState);
            List<InterpreterResult> list2 = new List<InterpreterResult>();
            list2.Add(interpreterResult);
            return list2;
        }

        /// <summary>
        /// Returns a new instance bound to the given code element, so each element gets its own
        /// function object.
        /// </summary>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            LockingY2Y1Mirror lockingY2Y1Mirror = new LockingY2Y1Mirror();
            lockingY2Y1Mirror.SetFunctionCodeElement(_FunctionCodeElement);
            return lockingY2Y1Mirror;
        }
    }
}
