/*
 * Interprets a Swiss-decolletage locking instruction by handing it to a RockerLocking set up with
 * two axis names from the string resources, then folding that helper's action blocks and
 * exceptions into one result of its own. The result first gets a transition for this function and
 * a single action from the current machine state. On an SDVI machine no helper runs; an exception
 * naming this type and the machine type is recorded instead. Either way, execution time is
 * computed from the collected blocks, and the result is returned as a one-item list.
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
    public class LockingY1Y2Rocker : SimpleFunction
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult interpreterResult = new InterpreterResult();
            interpreterResult.AddTransition(this);
            interpreterResult.AddSingleAction(_InterpretationData.MachineState);

            // SDVI is the only machine type turned away here; every other type goes to the rocker
            // helper.
            if (_InterpretationData.MachineType != MachineTypeEnum.SDVI)
            {
                RockerLocking rockerLocking = new RockerLocking();
                rockerLocking.Name = this.Name;
                rockerLocking.SwissDecolocking = true;
                // The first axis takes resource 23715 and the second takes 33620; the mirror
                // variant assigns them the other way round.
                rockerLocking.FirstAxis = StringResources.GetMessage(23715);
                rockerLocking.SecondAxis = StringResources.GetMessage(33620);

                // ToList enumerates the helper's results once, so both SelectMany passes below
                // read the same list instead of enumerating Interprete again.
                List<InterpreterResult> results = rockerLocking.Interprete(_InterpretationData).ToList();

                foreach (ActionBlock actionBlock in results.SelectMany(cc => cc.ActionBlocks))
                    interpreterResult.ActionBlocks.Add(actionBlock);

                // The contents of each helper result's exception are appended here, so the caller
                // gets one flat result instead of nested ones.
                interpreterResult.InterpreterException.InnerExceptions.AddRange(results.SelectMany(cd => cd.InterpreterException));
            }
            else
            {
                List<object> list = new List<object>();
                list.Add(this.GetType());
                list.Add(_InterpretationData.MachineType);
                List<object> main = list;
                List<InterpreterException> innerExceptions = interpreterResult.InterpreterException.InnerExceptions;
                InterpreterException interpreterException = new InterpreterException(StringResources.GetMessage(33518), main.ToArray());
                interpreterException.AddFunction(this.Name);
                innerExceptions.Add(interpreterException);
            }

            // Runs after both branches, so on SDVI the time comes only from what the result
            // already holds.
            interpreterResult.ComputeFinalExecutionTimefromActionBlocks(_InterpretationData.MachineState);
            List<InterpreterResult> list2 = new List<InterpreterResult>();
            list2.Add(interpreterResult);
            return list2;
        }

        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            LockingY1Y2Rocker lockingY1Y2Rocker = new LockingY1Y2Rocker();
            lockingY1Y2Rocker.SetFunctionCodeElement(_FunctionCodeElement);
            return lockingY1Y2Rocker;
        }
    }
}
