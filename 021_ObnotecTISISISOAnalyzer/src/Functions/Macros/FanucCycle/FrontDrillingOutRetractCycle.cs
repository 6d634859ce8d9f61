/*
 * Interprets one front drilling cycle block for the current channel and returns a single
 * InterpreterResult that holds the moves, or a recorded runtime exception. Interprete picks the
 * channel's data and resets its DrillingParameter unless the channel's previous function was also
 * a FrontDrillingCycle. It then makes a rapid move, reads the cycle values through Device, and
 * feeds to depth either in one move or in steps of Q. The cycle ends with Back, which is given the
 * Z value read right after the rapid move. CreateInstance builds a fresh cycle object for each
 * parsed code element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Properties;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    using Resources = Obnotec.TISIS.ISOAnalyzer.Properties.Resources;
    public partial class FrontDrillingOutRetractCycle : FrontDrillingCycle
    {
        public FrontDrillingOutRetractCycle()
        {

        }

        /// <summary>
        /// Only one result object is created, and every move and exception below goes into it.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the channel entry whose Channel matches the current one; with no match, the
            // Value of the default pair is used.
            InterpretationDataChannel _InterpretationDataChannel = _InterpretationData.FirstOrDefault(_InterData => _InterData.Value.Channel == _InterpretationData.Channel).Value;
            List<InterpreterResult> _InterpreterResultsReturn = new List<InterpreterResult>();
            InterpreterResult _InterpreterResult = new InterpreterResult();
            _InterpreterResultsReturn.Add(_InterpreterResult);

            _InterpreterResult.InsertResultMovementAndDurationBeforeOfAllResults(this);
            _InterpreterResult.AddResultStructureArgument(_InterpretationData.AdditionalData);

            // A cycle that follows another FrontDrillingCycle keeps the stored parameters, so
            // modal values carry over. Any other preceding function gets a new DrillingParameter,
            // added or replaced, so the next steps never read stale values.
            if (!(_InterpretationDataChannel.Function is FrontDrillingCycle))
            {
                if (!_InterpretationDataChannel.FunctionData.ContainsKey(typeof(DrillingParameter)))
                {
                    _InterpretationDataChannel.FunctionData.Add(typeof(DrillingParameter), new DrillingParameter());
                }
                else
                {
                    _InterpretationDataChannel.FunctionData[typeof(DrillingParameter)] = new DrillingParameter();
                }
            }
            CalculateActualAxisPosition(_InterpretationData, _InterpreterResult);
            DrillingParameter _DrillingParameter = _InterpretationDataChannel.GetFunctionData<DrillingParameter>();

            MovementRapidWithFeedRatePerMinute(_InterpretationData, _InterpreterResult);
            // Read after the rapid move and before Device, so Back gets the Z value from that
            // point.
            double _ReturnPosition = GetActualAxisValue(this, _InterpretationData, EnumAxisDirection.Z);
            Device(_InterpretationData, _DrillingParameter, _InterpreterResult);

            // The cycle runs only when ParamZ is below ValueIsNotDef; otherwise a
            // SpecifyCutLengthForCycle exception is recorded.
            if (_DrillingParameter.ParamZ < Interpreter.Data.DefinesGeneral.ValueIsNotDef)
            {
                if (Math.Abs(_DrillingParameter.ParamQ) > LazyDefine.ifZero_FeedLessThanCutLength__K_IsShiftLength)
                {
                    // The step length is |Q| divided by the mm unit constant under G71, or by the
                    // inch unit constant otherwise.
                    double _Delta = _InterpretationData.Settings.Unit == EnumUnit.G71 ? Math.Abs(_DrillingParameter.ParamQ) / DefinesGeneral.BSDialogLengthUnitMM : Math.Abs(_DrillingParameter.ParamQ) / DefinesGeneral.BSDialogLengthUnitINCH;
                    if (_DrillingParameter.ParamF > 0.0)
                    {
                        double _StartPosition = DefinesGeneral.PositionZero;
                        double _EndPosition = DefinesGeneral.PositionZero;
                        // The depth is relative to the current Z: taken as ParamZ minus current Z
                        // when ParamZ is absolute, or as ParamZ itself otherwise.
                        double _ActualPosition = _DrillingParameter.IsAbsolutZ ? _DrillingParameter.ParamZ : _DrillingParameter.ParamZ - GetActualAxisValue(this, _InterpretationData, EnumAxisDirection.Z);
                        // Convert.ToInt32 rounds to the nearest integer, with ties going to the
                        // even number, and the result is passed on as _Tool.
                        int _Tool = Convert.ToInt32(_ActualPosition);
                        // Steps through the depth in segments of _Delta, and the last one is cut
                        // short. Example: a depth of 10 with _Delta 3 gives moves 0→3, 3→6, 6→9,
                        // then 9→10, since 9+3 exceeds 10.
                        while (_EndPosition < Math.Abs(_ActualPosition))
                        {
                            // Runs before every segment, at the point where that segment starts.
                            ExecuteAfterValueSetting(this, _InterpretationData, _StartPosition, _Tool, _InterpreterResult);
                            double _SetEndPosition = _Delta + _StartPosition;
                            if (_EndPosition + _Delta > Math.Abs(_ActualPosition))
                            {
                                // Since _StartPosition equals _EndPosition here, this sets the end
                                // of the last segment to exactly |depth|.
                                _SetEndPosition = Math.Abs(_ActualPosition) - _EndPosition + _StartPosition;
                                _EndPosition = Math.Abs(_ActualPosition);
                            }
                            else
                            {
                                _EndPosition += _Delta;
                            }
                            MovementWithFeedRate(this, _InterpretationData, _DrillingParameter, _Tool, _SetEndPosition, _StartPosition, _InterpreterResult);
                            _StartPosition = _SetEndPosition;
                        }
                        Back(this, _InterpretationData, _DrillingParameter, _InterpreterResult, _Tool, _ReturnPosition);
                    }
                    else
                    {
                        // A zero or negative feed stops the stepped cycle; a CycleCanNotStarted
                        // exception is recorded and no move is made.
                        System.Collections.Generic.List<InterpreterException> _InterpreterExceptions = _InterpreterResult.RunTimeExceptionInterpreterResults;
                        InterpreterException _InterpreterException = new InterpreterException(Resources.ResourceManager.GetString(Resources.CycleCanNotStarted), null);
                        _InterpreterException.CreateExceptionData(this.GetType());
                        _InterpreterExceptions.Add(_InterpreterException);
                    }
                }
                else
                {
                    // Q at or below the threshold means a single feed move from zero to the full
                    // depth, followed by the retract.
                    double _EndPosition = _DrillingParameter.IsAbsolutZ ? _DrillingParameter.ParamZ : _DrillingParameter.ParamZ - GetActualAxisValue(this, _InterpretationData, EnumAxisDirection.Z);
                    int _Tool = Convert.ToInt32(_EndPosition);
                    MovementWithFeedRate(this, _InterpretationData, _DrillingParameter, _Tool, _EndPosition, DefinesGeneral.PositionZero, _InterpreterResult);
                    Back(this, _InterpretationData, _DrillingParameter, _InterpreterResult, _Tool, _ReturnPosition);
                }
            }
            else
            {
                System.Collections.Generic.List<InterpreterException> _InterpreterExceptions = _InterpreterResult.RunTimeExceptionInterpreterResults;
                InterpreterException _InterpreterException = new InterpreterException(Resources.ResourceManager.GetString(Resources.SpecifyCutLengthForCycle), null);
                _InterpreterException.CreateExceptionData(this.GetType());
                _InterpreterExceptions.Add(_InterpreterException);
            }

            // Runs on every path, including the error paths, so the channel always records this
            // cycle as its last function.
            _InterpretationDataChannel.AfterFunctionChanged(this);
            _InterpreterResult.FinishResultStructureArgument(_InterpretationData.AdditionalData);
            return _InterpreterResultsReturn;
        }

        /// <summary>
        /// Returns a new instance bound to the given code element, so no state is shared between
        /// blocks.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            FrontDrillingOutRetractCycle _FileDrilling = new FrontDrillingOutRetractCycle();
            _FileDrilling.SetFunctionCodeElementGeneral(_FunctionCodeElement);
            return _FileDrilling;
        }
    }
}
