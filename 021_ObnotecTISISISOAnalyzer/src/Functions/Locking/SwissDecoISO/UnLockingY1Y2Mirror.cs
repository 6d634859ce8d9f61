/*
 * Interprets a Y-axis mirror unlocking function by delegating to MirrorUnlocking with
 * second-generation settings, the "NEW_UNLOCKY_CALC" dialect corrector and P.URhhbbccc as its
 * location corrector. All action blocks and exceptions from the helper's results are collected
 * into a single result. When the active mode is endpoint mode, an exception naming the code
 * element and mode is recorded instead, and no actions are produced. The caller always gets a
 * one-element list.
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
    public class UnLockingY1Y2Mirror : SimpleFunction
    {
        #region Public methods

        public UnLockingY1Y2Mirror()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var _Result = new InterpreterResult();

            _Result.FunctionName = this;
            _Result.CycleLevel = _InterpretationData.CycleLevel;

            // Only endpoint mode is excluded from delegation.
            if (_InterpretationData.ActiveExecutionMode != ExecutionModeEnum.EndpointMode)
            {
                var _MirrorUnlocking = new MirrorUnlocking();
                // Links the helper to this function's code element before it interprets.
                _MirrorUnlocking.PublicSetFunctionCodeElement(this);

                _MirrorUnlocking.IsSecondGenerationMechanism = true;
                _MirrorUnlocking.dialectCorrector = "NEW_UNLOCKY_CALC";
                _MirrorUnlocking.LocationCorrector = P.URhhbbccc;

                // The helper's output is materialized once, because it is read twice, for actions
                // and then for exceptions.
                var cycleParameters = _MirrorUnlocking.Interprete(_InterpretationData).ToList();
                // Actions from all helper results are concatenated in result order.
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
                // Parameters go in a fixed order, code element text then execution mode, to match
                // P.CH01513.
                List<object> parameters = new List<object>();
                parameters.Add(this.PublicGetFunctionCodeElement().ToString());
                parameters.Add(_InterpretationData.ActiveExecutionMode);
                var exc = _Result.InterpreterException;
                var _InterpreterException = new InterpreterException(P.CH01513, parameters.ToArray());
                _InterpreterException.PublicSetFunctionCodeElement(this);

                exc.Add(_InterpreterException);
            }

            // Applied after either branch, so the rejection result also carries the cycle level.
            _Result.PublicSetCycleLevel(_InterpretationData.CycleLevel);

            var results = new List<InterpreterResult>();
            results.Add(_Result);

            return results;
        }

        /// <summary>
        /// Returns a fresh UnLockingY1Y2Mirror initialized from the given code element, independent
        /// of this instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var __IInterpretableFunction = new UnLockingY1Y2Mirror();
            __IInterpretableFunction.PublicInitialize(_FunctionCodeElement);

            return __IInterpretableFunction;
        }

        #endregion
    }
}
