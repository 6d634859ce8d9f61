/*
 * Runs a MirrorUnlocking function in place of its own logic and merges its output. Before running,
 * that function receives this instance's parameter values and two axis names read from the string
 * resources by number. Then it interprets the same data. The action blocks and errors of all its
 * results go into one InterpreterResult tied to this function, returned as a one-element list.
 * CreateInstance builds new, configured copies from a code element.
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
    public class UnLockingX1X2 : SimpleFunction
    {

        #region Constructor

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public UnLockingX1X2 ()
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
            // The result takes over the input data first; Update below refreshes it after merging.
            cRes.Overtake (new InterpreterResultData (_InterpretationData));
            MirrorUnlocking cMirrorUnlockingFunc = new MirrorUnlocking();
            cMirrorUnlockingFunc.SetParameterValues (this.ParameterValues);
            // The axis names are read by number at each call, not stored on this class.
            cMirrorUnlockingFunc.SetFirstAxis (StringResources.ReadString (23696));
            cMirrorUnlockingFunc.SetSecondAxis (StringResources.ReadString (33615));
            List<InterpreterResult> lMirrorUnlockingIPResult = cMirrorUnlockingFunc.Interprete (_InterpretationData).ToList ();
            // Blocks keep the order in which the inner results yield them; with no results none
            // are added.
            foreach (ActionBlock cActionBlock in lMirrorUnlockingIPResult.SelectMany (a => a.ActionBlocks))
                cRes.ActionBlocks.Add (cActionBlock);
            // Inner errors are queued on the wrapper and not raised here.
            cRes.Errors.Enqueue (lMirrorUnlockingIPResult.SelectMany (a => a.Errors));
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
            // Each call yields a new object configured from the given code element.
            UnLockingX1X2 cFunction = new UnLockingX1X2 ();
            cFunction.SetFunctionProperties (_FunctionCodeElement);
            return cFunction;
        }
        #endregion
    }
}
