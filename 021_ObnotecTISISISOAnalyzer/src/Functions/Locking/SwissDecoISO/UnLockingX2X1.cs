/*
 * Interprets an unlocking function by handing the work to a MirrorUnlocking helper set up with
 * second-generation settings, an X-oriented dialect corrector and P.UX as its location corrector.
 * The helper's mirror action blocks and interpreter exceptions are then merged into one result. In
 * endpoint execution mode the helper is never run, and only an interpreter exception is recorded.
 * Either way, the returned list holds exactly one result, tagged with this function and the
 * input's cycle level.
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
    public class UnLockingX2X1 : SimpleFunction
    {
        #region Public methods

        public UnLockingX2X1()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var _Result = new InterpreterResult();

            _Result.FunctionName = this;
            _Result.CycleLevel = _InterpretationData.CycleLevel;

            // Endpoint mode is the only rejected mode; every other mode goes through the helper.
            if (_InterpretationData.ActiveExecutionMode != ExecutionModeEnum.EndpointMode)
            {
                var _MirrorUnlocking = new MirrorUnlocking();
                // The helper receives this function as its code element before it interprets
                // anything.
                _MirrorUnlocking.PublicSetFunctionCodeElement(this);

                _MirrorUnlocking.IsSecondGenerationMechanism = true;
                _MirrorUnlocking.dialectCorrector = "NEW_UNLOCKX_CALC";
                _MirrorUnlocking.LocationCorrector = P.UX;

                // ToList runs the helper's Interprete once, so the two SelectMany queries below
                // share the same results instead of each enumerating it again.
                var cycleParameters = _MirrorUnlocking.Interprete(_InterpretationData).ToList();
                // Flattens the blocks of every helper result, in order, into this single result.
                var actions = cycleParameters.SelectMany(r => r.MirrorActionBlocks);
                foreach (var action in actions)
                {
                    _Result.MirrorActionBlocks.Add(action);
                }

                var exceptions = cycleParameters.SelectMany(r => r.InterpreterException);
                _Result.InterpreterException.AddRange(exceptions);
            }
            else
            {
                List<object> parameters = new List<object>();
                parameters.Add(this.PublicGetFunctionCodeElement().ToString());
                parameters.Add(_InterpretationData.ActiveExecutionMode);
                var exc = _Result.InterpreterException;
                // The exception parameters are the code element's text followed by the active
                // mode, in that order.
                var _InterpreterException = new InterpreterException(P.CH01513, parameters.ToArray());
                _InterpreterException.PublicSetFunctionCodeElement(this);

                exc.Add(_InterpreterException);
            }

            _Result.PublicSetCycleLevel(_InterpretationData.CycleLevel);

            var results = new List<InterpreterResult>();
            results.Add(_Result);

            return results;
        }

        /// <summary>
        /// Builds a new, separate instance initialized with the given code element, so no state
        /// from this instance carries over.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var __IInterpretableFunction = new UnLockingX2X1();
            __IInterpretableFunction.PublicInitialize(_FunctionCodeElement);

            return __IInterpretableFunction;
        }

        #endregion
    }
}
