/*
 * Delegates interpretation to a RockerUnlocking function and wraps what it yields. That function
 * gets the parameter values of this instance and two axis names read from the string resources by
 * number, then runs on the caller's interpretation data. Its action blocks and errors are gathered
 * into one InterpreterResult, which is returned as a one-element list. CreateInstance makes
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
    public class UnLockingC1C4 : SimpleFunction
    {

        #region Constructor

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public UnLockingC1C4 ()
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
            // The result is bound to this function and filled from the input before the inner
            // function runs.
            cRes.Overtake (new InterpreterResultData (_InterpretationData));
            RockerUnlocking cRockerUnlockingFunc = new RockerUnlocking();
            // The inner function reads its arguments from the parameter values passed here.
            cRockerUnlockingFunc.SetParameterValues (this.ParameterValues);
            cRockerUnlockingFunc.SetFirstAxis (StringResources.ReadString (23677));
            cRockerUnlockingFunc.SetSecondAxis (StringResources.ReadString (23682));
            // Materialised once, so the inner Interprete is not run again by the two SelectMany
            // passes.
            List<InterpreterResult> lRockerUnlockingIPResult = cRockerUnlockingFunc.Interprete (_InterpretationData).ToList ();
            foreach (ActionBlock cActionBlock in lRockerUnlockingIPResult.SelectMany (a => a.ActionBlocks))
                cRes.ActionBlocks.Add (cActionBlock);
            // Errors from every inner result are queued on the wrapper, so the caller sees them
            // there.
            cRes.Errors.Enqueue (lRockerUnlockingIPResult.SelectMany (a => a.Errors));
            cRes.Update (new InterpreterResultData (_InterpretationData));

            List<InterpreterResult> lResult = new List<InterpreterResult> ();
            // A single merged result is returned, however many results the inner function yielded.
            lResult.Add (cRes);
            return lResult;
        }

        /// <summary>
        /// Create an instance of this class
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            UnLockingC1C4 cFunction = new UnLockingC1C4 ();
            cFunction.SetFunctionProperties (_FunctionCodeElement);
            return cFunction;
        }
        #endregion

    }
}
