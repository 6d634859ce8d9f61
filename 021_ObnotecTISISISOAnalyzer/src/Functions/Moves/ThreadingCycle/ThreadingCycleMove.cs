/*
 * Interprets a threading cycle block as up to four machine moves: an optional rapid approach on
 * the secondary axis, a feed pass along the main axis, a rapid retract on the secondary axis and a
 * rapid return on the main axis. The active plane decides which of the three generic axes act as
 * main and secondary axis. Start points, main axis end and taper are kept in a ThreadingDataG21
 * object in the current channel's FunctionsData. That object is set up only when the channel's
 * previous function was not also a threading cycle, so later blocks in a row reuse it and only
 * their secondary axis value drives a new approach. Each move is delegated to a RapidMoveFunction
 * or NormalLinearMove, and their action blocks are gathered into one result.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.ThreadingCycle
{
    [FunctionAttribute(HelpIdent = "G021", Name = "ISOAnalyzerThreadingCycleMoveName")]
    public class ThreadingCycleMove : MoveFunction
    {
        #region Axis names

        /// <summary>
        /// Generic axis keys; InitializeData gives them the main and secondary roles according to
        /// the channel's plane.
        /// </summary>
        private const string FirstAxisName = "AXIS_1";
        private const string SecondAxisName = "AXIS_2";
        private const string ThirdAxisName = "AXIS_3";
        /// <summary>
        /// Keys for incremental values of the same three axes, looked up in m_ComputedAxisValues.
        /// </summary>
        private const string FirstIncrementalName = "INCREMENTAL_1";
        private const string SecondIncrementalName = "INCREMENTAL_2";
        private const string ThirdIncrementalName = "INCREMENTAL_3";

        #endregion

        #region Instance parameters

        /// <summary>
        /// Backing field for Taper; the constructor gives it a parameter built from the text "0".
        /// </summary>
        private FunctionParameter<double> parTaper;

        [FunctionParameterAttribute(Name = "ISOAnalyzerThreadingCycleMoveTaperName")]
        public FunctionParameter<double> Taper
        {
            get
            {
                return parTaper;
            }
            set
            {
                parTaper = value;
            }
        }

        #endregion

        public ThreadingCycleMove()
            : base()
        {
            parTaper = new FunctionParameter<double>("0");
        }

        #region Overrides

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the data of the channel being interpreted; the cycle state, plane, feed mode
            // and last function all live there.
            InterpretationDataChannel _Channel = _InterpretationData.Channels.FirstOrDefault(cChannel => cChannel.Key == _InterpretationData.CurrentChannel).Value;

            InterpreterResult _Result = new InterpreterResult();
            _Result.Function = this;
            // Any exception recorded on the result here makes the block produce no moves below.
            ComputeAxisValues(_InterpretationData, _Result);

            List<InterpreterResult> _Results = new List<InterpreterResult>();

            // On errors the result ends where it would start, and LastFunction is not updated, so
            // the next threading block sets up fresh cycle data.
            if (_Result.Exceptions.Count > 0)
            {
                _Result.EndPosition = _InterpretationData.CurrentPosition;
                _Results.Add(_Result);
                return _Results;
            }

            _Result.StartPosition = _InterpretationData.CurrentPosition;

            // The cycle data is only set up again when the previous function was not a threading cycle
            if (!(_Channel.LastFunction is ThreadingCycleMove))
            {
                // A fresh data object replaces any left from an earlier cycle; it has to be stored
                // before InitializeData, which fetches it from the channel itself.
                if (!_Channel.FunctionsData.ContainsKey(typeof(Obnotec.ISIS.ISOAnalyzer.Data.ThreadingDataG21)))
                    _Channel.FunctionsData.Add(typeof(Obnotec.ISIS.ISOAnalyzer.Data.ThreadingDataG21), new Obnotec.ISIS.ISOAnalyzer.Data.ThreadingDataG21());
                else
                    _Channel.FunctionsData[typeof(Obnotec.ISIS.ISOAnalyzer.Data.ThreadingDataG21)] = new Obnotec.ISIS.ISOAnalyzer.Data.ThreadingDataG21();

                InitializeData(_InterpretationData, _Result);
            }

            Obnotec.ISIS.ISOAnalyzer.Data.ThreadingDataG21 _ThreadingData = _Channel.GetFunctionData<Obnotec.ISIS.ISOAnalyzer.Data.ThreadingDataG21>();

            // Threading moves run with feed per revolution; the channel's previous mode is put
            // back after the return move.
            EnumFeedMode _PreviousFeedMode = _Channel.FeedMode;
            _Channel.FeedMode = EnumFeedMode.PerRevolution;

            // The approach depth is the block's secondary axis value, absolute or incremental; if
            // both appear, the first one found in m_ComputedAxisValues is used.
            KeyValuePair<string, FunctionParameter<double>> _ApproachValue = m_ComputedAxisValues.FirstOrDefault(cAxisValue => cAxisValue.Key == _ThreadingData.SecondaryAxis || cAxisValue.Key == _ThreadingData.SecondaryIncrementalAxis);

            // Approach to the thread depth
            if (!_ApproachValue.Equals(default(KeyValuePair<string, FunctionParameter<double>>)))
            {
                // A default pair means the block has no secondary value, so no approach move is
                // made and the pass runs at the current secondary position.
                RapidMoveFunction _ApproachMove = new RapidMoveFunction();
                _ApproachMove.CodeElement = CodeElement;
                _ApproachMove.AxisValues.Add(_ApproachValue);

                // Only the action blocks of each sub-move are kept; its own result object, with
                // its positions, is dropped.
                foreach (ActionBlock _Block in _ApproachMove.Interprete(_InterpretationData).SelectMany(cResult => cResult.ActionBlocks))
                    _Result.ActionBlocks.Add(_Block);
            }

            // Threading pass along the main axis
            NormalLinearMove _CuttingMove = new NormalLinearMove();
            _CuttingMove.CodeElement = CodeElement;
            _CuttingMove.Feed = Feed;
            // The pass ends at MainAxisEnd, worked out when the cycle was set up, and uses this
            // block's Feed.
            _CuttingMove.AxisValues.Add(_ThreadingData.MainAxis, new FunctionParameter<double>(_ThreadingData.MainAxis, _ThreadingData.MainAxisEnd, null));

            foreach (ActionBlock _Block in _CuttingMove.Interprete(_InterpretationData).SelectMany(cResult => cResult.ActionBlocks))
                _Result.ActionBlocks.Add(_Block);

            // Retract on the secondary axis
            RapidMoveFunction _RetractMove = new RapidMoveFunction();
            _RetractMove.CodeElement = CodeElement;
            // The retract goes back to the secondary start captured when the cycle was set up, not
            // to where this block's approach began.
            _RetractMove.AxisValues.Add(_ThreadingData.SecondaryAxis, new FunctionParameter<double>(_ThreadingData.SecondaryAxis, _ThreadingData.SecondaryAxisStart, null));

            foreach (ActionBlock _Block in _RetractMove.Interprete(_InterpretationData).SelectMany(cResult => cResult.ActionBlocks))
                _Result.ActionBlocks.Add(_Block);

            // Return to the start point on the main axis
            RapidMoveFunction _ReturnMove = new RapidMoveFunction();
            _ReturnMove.CodeElement = CodeElement;
            // Returning to the captured main start leaves the tool at the same corner for the next
            // pass of the cycle.
            _ReturnMove.AxisValues.Add(_ThreadingData.MainAxis, new FunctionParameter<double>(_ThreadingData.MainAxis, _ThreadingData.MainAxisStart, null));

            foreach (ActionBlock _Block in _ReturnMove.Interprete(_InterpretationData).SelectMany(cResult => cResult.ActionBlocks))
                _Result.ActionBlocks.Add(_Block);

            // Marking this block as last function lets a following threading block keep the
            // current cycle data.
            _Channel.LastFunction = this;
            _Channel.FeedMode = _PreviousFeedMode;

            _Result.EndPosition = _InterpretationData.CurrentPosition;
            _Results.Add(_Result);
            return _Results;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each block gets its own instance, while the state shared between passes lives on the
            // channel.
            ThreadingCycleMove _Function = new ThreadingCycleMove();
            _Function.Initialize(_FunctionCodeElement);
            return _Function;
        }

        #endregion

        #region Methods

        public void InitializeData(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            InterpretationDataChannel _Channel = _InterpretationData.Channels.FirstOrDefault(cChannel => cChannel.Key == _InterpretationData.CurrentChannel).Value;
            Obnotec.ISIS.ISOAnalyzer.Data.ThreadingDataG21 _ThreadingData = _Channel.GetFunctionData<Obnotec.ISIS.ISOAnalyzer.Data.ThreadingDataG21>();

            // Taper is read only when the parameter holds a value; otherwise the fresh data
            // object's taper stays.
            if (Taper.HasValue)
                _ThreadingData.Taper = GetFunctionParameterValue<double>(Taper, _InterpretationData, _Result);

            // XY threads along AXIS_1 with depth on AXIS_2, YZ along AXIS_2 with depth on AXIS_3,
            // and ZX along AXIS_3 with depth on AXIS_1; any other plane leaves axis names and
            // starts as the fresh object holds them.
            if (_Channel.Plane == EnumPlane.XY)
            {
                _ThreadingData.MainAxisStart = GetAxisPosition(_InterpretationData, _Result, FirstAxisName);
                _ThreadingData.SecondaryAxisStart = GetAxisPosition(_InterpretationData, _Result, SecondAxisName);
                _ThreadingData.MainAxis = FirstAxisName;
                _ThreadingData.SecondaryAxis = SecondAxisName;
                _ThreadingData.MainIncrementalAxis = FirstIncrementalName;
                _ThreadingData.SecondaryIncrementalAxis = SecondIncrementalName;
            }
            else if (_Channel.Plane == EnumPlane.YZ)
            {
                _ThreadingData.MainAxisStart = GetAxisPosition(_InterpretationData, _Result, SecondAxisName);
                _ThreadingData.SecondaryAxisStart = GetAxisPosition(_InterpretationData, _Result, ThirdAxisName);
                _ThreadingData.MainAxis = SecondAxisName;
                _ThreadingData.SecondaryAxis = ThirdAxisName;
                _ThreadingData.MainIncrementalAxis = SecondIncrementalName;
                _ThreadingData.SecondaryIncrementalAxis = ThirdIncrementalName;
            }
            else if (_Channel.Plane == EnumPlane.ZX)
            {
                _ThreadingData.MainAxisStart = GetAxisPosition(_InterpretationData, _Result, ThirdAxisName);
                _ThreadingData.SecondaryAxisStart = GetAxisPosition(_InterpretationData, _Result, FirstAxisName);
                _ThreadingData.MainAxis = ThirdAxisName;
                _ThreadingData.SecondaryAxis = FirstAxisName;
                _ThreadingData.MainIncrementalAxis = ThirdIncrementalName;
                _ThreadingData.SecondaryIncrementalAxis = FirstIncrementalName;
            }

            // Absolute end position programmed on the main axis
            if (m_ComputedAxisValues.ContainsKey(_ThreadingData.MainAxis))
            {
                // An absolute end wins over an incremental one; an incremental end is added to the
                // start, e.g. start 10 with INCREMENTAL_1 of -25 gives an end of -15. With
                // neither, MainAxisEnd keeps the fresh object's value.
                _ThreadingData.MainAxisEnd = m_ComputedAxisValues[_ThreadingData.MainAxis].Value;
                return;
            }

            // Incremental end position programmed on the main axis
            if (m_ComputedAxisValues.ContainsKey(_ThreadingData.MainIncrementalAxis))
                _ThreadingData.MainAxisEnd = _ThreadingData.MainAxisStart + m_ComputedAxisValues[_ThreadingData.MainIncrementalAxis].Value;
        }

        /// <summary>
        /// Reads an axis's current position in program units for the current channel, preferring
        /// the axis register over the stored axis position.
        /// </summary>
        private double GetAxisPosition(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, string _AxisName)
        {
            InterpretationDataChannel _Channel = _InterpretationData.Channels.FirstOrDefault(cChannel => cChannel.Key == _InterpretationData.CurrentChannel).Value;

            double _Position = 0.0;
            // Axis.Position is divided by 1000, or by 10000 in inch mode: a metric position of
            // 12500 gives 12.5, which is doubled to 25 on a diameter axis.
            double _UnitFactor = 1000.0;

            if (_InterpretationData.Configuration.UnitSystem == EnumUnitSystem.Inch)
                _UnitFactor = 10000.0;

            Tuple<int, Axis> _AxisInfo = _Channel.GetAxis(_AxisName);

            if (_AxisInfo != null)
            {
                Axis _Axis = _AxisInfo.Item2;
                AxisRegister _Register = _InterpretationData.GetAxisRegister(_InterpretationData.CurrentChannel, _Axis.Key);

                // A register value is used without the unit factor and is only doubled on diameter
                // axes.
                if (_Register != null)
                    _Position = _Axis.IsDiameter ? Convert.ToDouble(_Register.Value) * 2.0 : Convert.ToDouble(_Register.Value);
                else
                    _Position = _Axis.IsDiameter ? 2.0 * _Axis.Position / _UnitFactor : _Axis.Position / _UnitFactor;
            }
            else
            {
                // An axis name the channel does not know records ELW021 against this block, and
                // the method returns 0.0.
                List<InterpreterException> _ExceptionsList = _Result.Exceptions;
                InterpreterException _Exception = new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Functions.Resources.InterpreterMessages.ELW021, null);
                _Exception.CodeElement = CodeElement;

                _ExceptionsList.Add(_Exception);
            }

            return _Position;
        }

        #endregion
    }
}
