/*
 * Builds one interpreter result by handing the work to a RockerLocking function. That function
 * gets this instance's parameter values and two axis names read from the string resources by
 * number, and runs on the same interpretation data. The action blocks and errors of every result
 * it yields are merged into a single result bound to this function. CreateInstance supplies new,
 * configured copies from a code element.
 */
using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    public class LockingZ1Z4 : SimpleFunction
    {

        #region Constructor

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public LockingZ1Z4 ()
        { }

        #endregion

        #region IInterpretableFunction implementation

        /// <summary>
        /// Interprete general data to a function
        /// </summary>
        /// <param name="_InterpretationData">Arguments with which the </param>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult cRes = new InterpreterResult ();
            cRes.SetFunction (this);
            cRes.Overtake (new InterpreterResultData (_InterpretationData));
            RockerLocking cRockerLockingFunc = new RockerLocking ();
            // The inner function gets this function's parameter values and works from them.
            cRockerLockingFunc.SetParameterValues (this.ParameterValues);
            cRockerLockingFunc.SetFirstAxis (StringResources.ReadString (23742));
            cRockerLockingFunc.SetSecondAxis (StringResources.ReadString (23747));
            // ToList runs the inner Interprete once, so both SelectMany passes below read the same
            // results.
            List<InterpreterResult> lRockerLockingIPResult = cRockerLockingFunc.Interprete (_InterpretationData).ToList ();
            // Blocks from all inner results are appended in their order; if nothing is yielded, no
            // blocks are added.
            foreach (ActionBlock cActionBlock in lRockerLockingIPResult.SelectMany (a => a.ActionBlocks))
                cRes.ActionBlocks.Add (cActionBlock);
            cRes.Errors.Enqueue (lRockerLockingIPResult.SelectMany (a => a.Errors));
            // Update comes after the merge, again fed with data built from the same input.
            cRes.Update (new InterpreterResultData (_InterpretationData));

            List<InterpreterResult> lResult = new List<InterpreterResult> ();
            lResult.Add (cRes);
            return lResult;
        }

        /// <summary>
        /// Create an instance of this class
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Returns a new object, not this one, with its properties taken from the code element.
            LockingZ1Z4 cFunction = new LockingZ1Z4 ();
            cFunction.SetFunctionProperties (_FunctionCodeElement);
            return cFunction;
        }
        #endregion

    }
}
