/*
 * Interprets a chip-breaking step cycle: the tool advances toward an end position on one axis or
 * on two axes together in steps of a fixed increment, backs off and dwells after each step, then
 * makes an absolute move to the end position. Interprete validates the parameters, gathers errors
 * and warnings in one InterpreterResult, turns assigned end positions into signed distances and
 * picks a one-axis or two-axis expansion. The two helpers build linear, rapid and pause
 * sub-functions, interpret each in order against the same interpretation data and append their
 * action blocks to that result. InterpreteTwoAxes also switches the channel's feed mode for
 * back-off moves and restores it before cutting moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Singletons;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    [Function(HelpIdent = "G965", Name = "ISOAnalyzerChipsBreakerFunctionName")]
    public partial class ChipsBreakerFunction : SimpleFunction
    {
        private const double MinimumTool = 0.00001;

        /// <summary>
        /// The constructor gives every parameter its identifier from string resources.
        /// EndPositionX, EndPositionY and EndPositionZ use the same resource keys that the helpers
        /// use as absolute identifiers for X, Y and Z. Feed uses the key that the sub-moves use for
        /// their own feed parameter.
        /// </summary>
        public ChipsBreakerFunction()
        {
            EndPositionX = new FunctionParameter<double>(StringResources.ReadString(2879));
            EndPositionY = new FunctionParameter<double>(StringResources.ReadString(2873));
            EndPositionZ = new FunctionParameter<double>(StringResources.ReadString(3165));

            Increment = new FunctionParameter<double>(StringResources.ReadString(9077));
            TimeOut = new FunctionParameter<double>(StringResources.ReadString(9080));
            Withdrawal = new FunctionParameter<double>(StringResources.ReadString(9083));
            Feed = new FunctionParameter<double>(StringResources.ReadString(8338));
        }

        [FunctionParameter(LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_X_ALL.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerChipsBreakerFunctionEndPositionXName")]
        public FunctionParameter<double> EndPositionX { get; set; }

        [FunctionParameter(LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_Y_ALL.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerChipsBreakerFunctionEndPositionYName")]
        public FunctionParameter<double> EndPositionY { get; set; }

        [FunctionParameter(LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_Z_ALL.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerChipsBreakerFunctionEndPositionZName")]
        public FunctionParameter<double> EndPositionZ { get; set; }

        /// <summary>
        /// Increment is the only parameter here not marked IsOptional; when it is unassigned,
        /// Interprete records a missing-parameter error that names it.
        /// </summary>
        [FunctionParameter(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_I_ALL.png", LineOrder = 4, UnitType = EnumUnitType.Length, Name = "ISOAnalyzerChipsBreakerFunctionIncrementName")]
        public FunctionParameter<double> Increment { get; set; }

        /// <summary>
        /// TimeOut is the dwell time used for every pause of the cycle; when it is unassigned,
        /// Interprete takes the dwell from embedded data.
        /// </summary>
        [FunctionParameter(LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_J_ALL.png", DefaultText = "0.01", UnitType = EnumUnitType.Time, IsOptional = true, Name = "ISOAnalyzerChipsBreakerFunctionTimeOutName")]
        public FunctionParameter<double> TimeOut { get; set; }

        /// <summary>
        /// Withdrawal is the back-off distance after each step; only its magnitude is used. With
        /// tool compensation active, an assigned value that differs from an embedded reference is
        /// reported as an error.
        /// </summary>
        [FunctionParameter(LineOrder = 6, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_K_ALL.png", DefaultText = "0", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerChipsBreakerFunctionWithdrawalName")]
        public FunctionParameter<double> Withdrawal { get; set; }

        /// <summary>
        /// Feed applies to the cutting moves only; when it is unassigned, the channel's current
        /// feed is used.
        /// </summary>
        [FunctionParameter(LineOrder = 7, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_F_ALL.png", UnitType = EnumUnitType.Feed, IsOptional = true, Name = "ISOAnalyzerMoveFunctionFeedName")]
        public FunctionParameter<double> Feed { get; set; }

        /// <summary>
        /// Runs the whole cycle for one code element, and every return path yields a list holding
        /// exactly one InterpreterResult. InitialData is cloned before any sub-move is interpreted
        /// and FinalData after, so the result brackets everything interpreted in between.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The channel is looked up by CurrentChannel; its value supplies the current feed and
            // the axis registers used further down.
            KeyValuePair<int, InterpretationDataChannel> _ActualChannelPair = _InterpretationData.Channels.FirstOrDefault(_Pair => _Pair.Key == _InterpretationData.CurrentChannel);
            InterpretationDataChannel _ActualChannel = _ActualChannelPair.Value;

            // One result collects all errors, warnings and action blocks of the cycle, including
            // those produced by every sub-move.
            InterpreterResult _ProcessResult = new InterpreterResult();

            EnumToolCompensation _ToolCompensation = _InterpretationData.Channels[_InterpretationData.CurrentChannel].ToolCompensation;
            // With tool compensation on, an assigned Withdrawal must equal the embedded reference
            // value; any other value adds an error, but interpretation carries on.
            if (_ToolCompensation != EnumToolCompensation.OFF)
            {
                if (Withdrawal.IsAssigned)
                {
                    if (Withdrawal.Value != EmbeddedDataReader.ReadDouble(113268))
                    {
                        List<InterpreterException> _Exceptions = _ProcessResult.Exceptions;
                        InterpreterException _Exception = new InterpreterException(StringResources.ReadString(21447), null);
                        _Exception.CodeElement = CodeElement;
                        _Exceptions.Add(_Exception);
                    }
                }
            }

            // Any active tool compensation also adds a warning, whether or not Withdrawal is
            // assigned. Both messages carry this function's CodeElement so they point at the
            // source element.
            if (_ToolCompensation != EnumToolCompensation.OFF)
            {
                List<InterpreterException> _Warnings = _ProcessResult.Warnings;
                InterpreterException _Warning = new InterpreterException(StringResources.ReadString(21579), null);
                _Warning.CodeElement = CodeElement;
                _Warnings.Add(_Warning);
            }

            _ProcessResult.Function = this;
            _ProcessResult.InitialData = _InterpretationData.Clone();

            // The increment, the validity flag and the end-position flag start from embedded
            // defaults and are overwritten by the checks below. _IsValid and _HasEndPosition
            // together decide whether any motion is generated.
            double _IncrementValue = EmbeddedDataReader.ReadDouble(113276);
            bool _IsValid = EmbeddedDataReader.ReadInt32(113284) != 0;
            bool _HasEndPosition = EmbeddedDataReader.ReadInt32(113288) != 0;

            if (Increment.IsAssigned)
            {
                // Only the magnitude is used, so an increment of -2 behaves like 2; direction
                // comes later from the sign of each distance.
                _IncrementValue = Math.Abs(GetFunctionParameterValue<double>(Increment, _InterpretationData, _ProcessResult));
            }
            else
            {
                // The missing increment is reported by its parameter name, and the validity flag
                // is reset from embedded data.
                List<object> _MissingParameters = new List<object> { StringResources.ReadString(9077) };
                List<InterpreterException> _Exceptions = _ProcessResult.Exceptions;
                InterpreterException _Exception = new InterpreterException(StringResources.ReadString(13587), _MissingParameters.ToArray());
                _Exception.CodeElement = CodeElement;
                _Exceptions.Add(_Exception);
                _IsValid = EmbeddedDataReader.ReadInt32(113292) != 0;
            }

            // All three end positions together are not allowed.
            if (_IsValid)
            {
                // This check runs only while _IsValid still holds after the increment check, and
                // it resets the flag from embedded data when it fires.
                if (EndPositionZ.IsAssigned && EndPositionX.IsAssigned)
                {
                    if (EndPositionY.IsAssigned)
                    {
                        List<InterpreterException> _Exceptions = _ProcessResult.Exceptions;
                        InterpreterException _Exception = new InterpreterException(StringResources.ReadString(21660), null);
                        _Exception.CodeElement = CodeElement;
                        _Exceptions.Add(_Exception);
                        _IsValid = EmbeddedDataReader.ReadInt32(113296) != 0;
                    }
                }
            }

            if (_IsValid)
            {
                // Any single assigned end position is enough to update _HasEndPosition.
                if (EndPositionZ.IsAssigned || EndPositionX.IsAssigned || EndPositionY.IsAssigned)
                {
                    _HasEndPosition = EmbeddedDataReader.ReadInt32(113300) != 0;
                }
            }

            // Motion is built only when both flags are true; otherwise the result carries just the
            // messages gathered above plus its snapshots.
            if (_IsValid & _HasEndPosition)
            {
                // Feed, dwell and withdrawal are taken as magnitudes, so a programmed feed of -300
                // gives 300. An unassigned feed falls back to the channel's current feed; the
                // other two fall back to embedded defaults.
                double _FeedValue = Feed.IsAssigned ? Math.Abs(GetFunctionParameterValue<double>(Feed, _InterpretationData, _ProcessResult)) : _ActualChannel.CurrentFeed;
                double _DwellTime = TimeOut.IsAssigned ? Math.Abs(GetFunctionParameterValue<double>(TimeOut, _InterpretationData, _ProcessResult)) : EmbeddedDataReader.ReadDouble(113304);
                double _WithdrawalValue = Withdrawal.IsAssigned ? Math.Abs(GetFunctionParameterValue<double>(Withdrawal, _InterpretationData, _ProcessResult)) : EmbeddedDataReader.ReadDouble(113312);

                // Each register is found by comparing its axis direction, cast to int, with an
                // embedded direction code. When no pair matches, FirstOrDefault yields a default
                // pair whose Value is null, which the checks below handle.
                AxisRegister _FirstAxisRegister = _ActualChannel.AxisRegisters.FirstOrDefault(_Pair => (int)_Pair.Key.Direction == EmbeddedDataReader.ReadInt32(274008)).Value;
                AxisRegister _SecondAxisRegister = _ActualChannel.AxisRegisters.FirstOrDefault(_Pair => (int)_Pair.Key.Direction == EmbeddedDataReader.ReadInt32(274012)).Value;
                AxisRegister _ThirdAxisRegister = _ActualChannel.AxisRegisters.FirstOrDefault(_Pair => (int)_Pair.Key.Direction == EmbeddedDataReader.ReadInt32(274016)).Value;

                // Each sign starts from an embedded default. When the register exists, it is
                // replaced by one of two embedded values chosen by whether the axis is inverted.
                // The chosen sign scales the register position read below.
                double _FirstAxisSign = EmbeddedDataReader.ReadDouble(113320);
                double _SecondAxisSign = EmbeddedDataReader.ReadDouble(113328);
                double _ThirdAxisSign = EmbeddedDataReader.ReadDouble(113336);

                // An end position on an axis the channel lacks is fatal: the error is added,
                // FinalData is cloned and the result is returned at once, before any move. An
                // absent axis with no end position just keeps its default sign.
                if (_FirstAxisRegister != null)
                {
                    _FirstAxisSign = _FirstAxisRegister.Axis.IsInverted ? EmbeddedDataReader.ReadDouble(113352) : EmbeddedDataReader.ReadDouble(113344);
                }
                else if (EndPositionX.IsAssigned)
                {
                    List<InterpreterException> _Exceptions = _ProcessResult.Exceptions;
                    InterpreterException _Exception = new InterpreterException(StringResources.ReadString(21743), null);
                    _Exception.CodeElement = CodeElement;
                    _Exceptions.Add(_Exception);
                    _ProcessResult.FinalData = _InterpretationData.Clone();
                    List<InterpreterResult> _ErrorResults = new List<InterpreterResult>();
                    _ErrorResults.Add(_ProcessResult);
                    return _ErrorResults;
                }

                // Same rule for the register paired with EndPositionY.
                if (_SecondAxisRegister != null)
                {
                    _SecondAxisSign = _SecondAxisRegister.Axis.IsInverted ? EmbeddedDataReader.ReadDouble(113368) : EmbeddedDataReader.ReadDouble(113360);
                }
                else if (EndPositionY.IsAssigned)
                {
                    List<InterpreterException> _Exceptions = _ProcessResult.Exceptions;
                    InterpreterException _Exception = new InterpreterException(StringResources.ReadString(21743), null);
                    _Exception.CodeElement = CodeElement;
                    _Exceptions.Add(_Exception);
                    _ProcessResult.FinalData = _InterpretationData.Clone();
                    List<InterpreterResult> _ErrorResults = new List<InterpreterResult>();
                    _ErrorResults.Add(_ProcessResult);
                    return _ErrorResults;
                }

                // Same rule for the register paired with EndPositionZ. Because the three checks
                // run in order and each returns, only the first missing axis is reported.
                if (_ThirdAxisRegister != null)
                {
                    _ThirdAxisSign = _ThirdAxisRegister.Axis.IsInverted ? EmbeddedDataReader.ReadDouble(113384) : EmbeddedDataReader.ReadDouble(113376);
                }
                else if (EndPositionZ.IsAssigned)
                {
                    List<InterpreterException> _Exceptions = _ProcessResult.Exceptions;
                    InterpreterException _Exception = new InterpreterException(StringResources.ReadString(21743), null);
                    _Exception.CodeElement = CodeElement;
                    _Exceptions.Add(_Exception);
                    _ProcessResult.FinalData = _InterpretationData.Clone();
                    List<InterpreterResult> _ErrorResults = new List<InterpreterResult>();
                    _ErrorResults.Add(_ProcessResult);
                    return _ErrorResults;
                }

                // Current positions are read from the registers and multiplied by their sign; a
                // missing register yields an embedded default position instead.
                double _FirstAxisPosition = _FirstAxisRegister != null ? _FirstAxisRegister.Position.Value * _FirstAxisSign : EmbeddedDataReader.ReadDouble(113392);
                double _SecondAxisPosition = _SecondAxisRegister != null ? _SecondAxisRegister.Position.Value * _SecondAxisSign : EmbeddedDataReader.ReadDouble(113400);
                double _ThirdAxisPosition = _ThirdAxisRegister != null ? _ThirdAxisRegister.Position.Value * _ThirdAxisSign : EmbeddedDataReader.ReadDouble(113408);

                // Each distance is the signed gap from the current position to the programmed end.
                // For example, an end of 50 with a position of 42 gives 8, and an end of 30 gives
                // -12. An unassigned end or a missing register takes an embedded default instead.
                double _FirstDistance = EndPositionX.IsAssigned && _FirstAxisRegister != null ? GetFunctionParameterValue<double>(EndPositionX, _InterpretationData, _ProcessResult) - _FirstAxisPosition : EmbeddedDataReader.ReadDouble(113416);
                double _SecondDistance = EndPositionY.IsAssigned && _SecondAxisRegister != null ? GetFunctionParameterValue<double>(EndPositionY, _InterpretationData, _ProcessResult) - _SecondAxisPosition : EmbeddedDataReader.ReadDouble(113424);
                double _ThirdDistance = EndPositionZ.IsAssigned && _ThirdAxisRegister != null ? GetFunctionParameterValue<double>(EndPositionZ, _InterpretationData, _ProcessResult) - _ThirdAxisPosition : EmbeddedDataReader.ReadDouble(113432);

                // The six branches classify the motion by which distance magnitudes exceed an
                // embedded threshold and which stay below one. One moving axis goes to
                // InterpreteOneAxis; two go to InterpreteTwoAxes as X-Y, X-Z or Y-Z. If no branch
                // matches, no moves are added and the result still gets FinalData below.
                if (Math.Abs(_FirstDistance) > EmbeddedDataReader.ReadDouble(113440) && Math.Abs(_SecondDistance) < EmbeddedDataReader.ReadDouble(113448) && Math.Abs(_ThirdDistance) < EmbeddedDataReader.ReadDouble(113456))
                {
                    // The end position is re-read through GetFunctionParameterValue and passed as
                    // the absolute target. The signed distance sets the direction and the step
                    // count, and the axis direction comes from embedded data.
                    InterpreteOneAxis(_InterpretationData, _ProcessResult, GetFunctionParameterValue<double>(EndPositionX, _InterpretationData, _ProcessResult), _FirstDistance, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(113464), _IncrementValue, _WithdrawalValue, _DwellTime, _FeedValue);
                }
                else if (Math.Abs(_FirstDistance) < EmbeddedDataReader.ReadDouble(113468) && Math.Abs(_SecondDistance) > EmbeddedDataReader.ReadDouble(113476) && Math.Abs(_ThirdDistance) < EmbeddedDataReader.ReadDouble(113484))
                {
                    // Y-only case: same call shape, with the EndPositionY target and the second
                    // distance.
                    InterpreteOneAxis(_InterpretationData, _ProcessResult, GetFunctionParameterValue<double>(EndPositionY, _InterpretationData, _ProcessResult), _SecondDistance, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(113492), _IncrementValue, _WithdrawalValue, _DwellTime, _FeedValue);
                }
                else if (Math.Abs(_FirstDistance) < EmbeddedDataReader.ReadDouble(113496) && Math.Abs(_SecondDistance) < EmbeddedDataReader.ReadDouble(113504) && Math.Abs(_ThirdDistance) > EmbeddedDataReader.ReadDouble(113512))
                {
                    // Z-only case, with the EndPositionZ target and the third distance.
                    InterpreteOneAxis(_InterpretationData, _ProcessResult, GetFunctionParameterValue<double>(EndPositionZ, _InterpretationData, _ProcessResult), _ThirdDistance, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(113520), _IncrementValue, _WithdrawalValue, _DwellTime, _FeedValue);
                }
                else if (Math.Abs(_FirstDistance) > EmbeddedDataReader.ReadDouble(113524) && Math.Abs(_SecondDistance) > EmbeddedDataReader.ReadDouble(113532) && Math.Abs(_ThirdDistance) < EmbeddedDataReader.ReadDouble(113540))
                {
                    // The two-axis call passes ends and distances in axis order, with feed before
                    // dwell. This is the reverse of the one-axis helper, which takes dwell before
                    // feed, so arguments must be matched by position with care.
                    InterpreteTwoAxes(_InterpretationData, _ProcessResult, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(113548), (EnumAxisDirection)EmbeddedDataReader.ReadInt32(113552), GetFunctionParameterValue<double>(EndPositionX, _InterpretationData, _ProcessResult), GetFunctionParameterValue<double>(EndPositionY, _InterpretationData, _ProcessResult), _FirstDistance, _SecondDistance, _IncrementValue, _WithdrawalValue, _FeedValue, _DwellTime);
                }
                else if (Math.Abs(_FirstDistance) > EmbeddedDataReader.ReadDouble(113556) && Math.Abs(_SecondDistance) < EmbeddedDataReader.ReadDouble(113564) && Math.Abs(_ThirdDistance) > EmbeddedDataReader.ReadDouble(113572))
                {
                    // X-Z pair: the first-axis values go first and the third-axis values second.
                    InterpreteTwoAxes(_InterpretationData, _ProcessResult, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(113580), (EnumAxisDirection)EmbeddedDataReader.ReadInt32(113584), GetFunctionParameterValue<double>(EndPositionX, _InterpretationData, _ProcessResult), GetFunctionParameterValue<double>(EndPositionZ, _InterpretationData, _ProcessResult), _FirstDistance, _ThirdDistance, _IncrementValue, _WithdrawalValue, _FeedValue, _DwellTime);
                }
                else if (Math.Abs(_FirstDistance) < EmbeddedDataReader.ReadDouble(113588) && Math.Abs(_SecondDistance) > EmbeddedDataReader.ReadDouble(113596) && Math.Abs(_ThirdDistance) > EmbeddedDataReader.ReadDouble(113604))
                {
                    // Y-Z pair: the second-axis values go first and the third-axis values second.
                    InterpreteTwoAxes(_InterpretationData, _ProcessResult, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(113612), (EnumAxisDirection)EmbeddedDataReader.ReadInt32(113616), GetFunctionParameterValue<double>(EndPositionY, _InterpretationData, _ProcessResult), GetFunctionParameterValue<double>(EndPositionZ, _InterpretationData, _ProcessResult), _SecondDistance, _ThirdDistance, _IncrementValue, _WithdrawalValue, _FeedValue, _DwellTime);
                }
            }

            // FinalData is cloned only after every sub-move has been interpreted, so it includes
            // whatever the sub-moves and the feed-mode switches left in _InterpretationData.
            _ProcessResult.FinalData = _InterpretationData.Clone();
            List<InterpreterResult> _Results = new List<InterpreterResult>();
            _Results.Add(_ProcessResult);
            return _Results;
        }

        /// <summary>
        /// Expands the cycle along a straight line in the plane of two axes. Every step, withdrawal
        /// and return is split into per-axis components at the same angle, so each combined move
        /// has the length of the scalar value. The order is: first step, withdrawal and dwell; then
        /// per loop pass a return, step, withdrawal and dwell; then a final return and an absolute
        /// move to both end positions.
        /// </summary>
        private void InterpreteTwoAxes(InterpretationDataGeneral _InterpretationData, InterpreterResult _ProcessResult, EnumAxisDirection _FirstDirection, EnumAxisDirection _SecondDirection, double _FirstEndPosition, double _SecondEndPosition, double _FirstDistance, double _SecondDistance, double _Increment, double _Withdrawal, double _Feed, double _DwellTime)
        {
            // The channel is looked up here because its CurrentFeedMode is read, overridden and
            // restored below.
            InterpretationDataChannel _ActualChannel = _InterpretationData.Channels.FirstOrDefault(_Pair => _Pair.Key == _InterpretationData.CurrentChannel).Value;

            int _SectionCount = EmbeddedDataReader.ReadInt32(113620);
            double _ReturnFactor = EmbeddedDataReader.ReadDouble(113624);
            // The loop bound is the path length divided by the increment, truncated. Distances of
            // 3 and 4 give a length of 5, so an increment of 2 gives a bound of 2 (2.5 truncated).
            int _WhileCount = (int)(Math.Abs(Math.Sqrt(_FirstDistance * _FirstDistance + _SecondDistance * _SecondDistance)) / _Increment);

            // Atan2 of the magnitudes keeps the angle between 0 and a right angle, so cosine and
            // sine are both non-negative and direction is applied later through the signs. With
            // distances 3 and -4, the cosine is 0.6 and the sine 0.8, so an increment of 1 splits
            // into components of 0.6 and 0.8.
            double _Angle = Math.Atan2(Math.Abs(_SecondDistance), Math.Abs(_FirstDistance));
            double _FirstStepValue = Math.Cos(_Angle) * _Increment;
            double _SecondStepValue = Math.Sin(_Angle) * _Increment;
            double _FirstWithdrawalValue = Math.Cos(_Angle) * _Withdrawal;
            double _SecondWithdrawalValue = Math.Sin(_Angle) * _Withdrawal;
            // Each return component is the matching withdrawal component divided by an embedded
            // value and scaled by _ReturnFactor, so returns stay proportional to the withdrawal on
            // both axes.
            double _FirstReturnValue = _FirstWithdrawalValue / EmbeddedDataReader.ReadDouble(113632) * _ReturnFactor;
            double _SecondReturnValue = _SecondWithdrawalValue / EmbeddedDataReader.ReadDouble(113640) * _ReturnFactor;

            string _FirstIncrementalIdent;
            string _FirstAbsoluteIdent;
            // Each direction maps to an incremental identifier for the relative moves and an
            // absolute identifier for the final move; any other direction falls back to the X
            // identifiers.
            switch (_FirstDirection)
            {
                case EnumAxisDirection.X:
                    _FirstIncrementalIdent = StringResources.ReadString(8329);
                    _FirstAbsoluteIdent = StringResources.ReadString(2879);
                    break;
                case EnumAxisDirection.Y:
                    _FirstIncrementalIdent = StringResources.ReadString(8332);
                    _FirstAbsoluteIdent = StringResources.ReadString(2873);
                    break;
                case EnumAxisDirection.Z:
                    _FirstIncrementalIdent = StringResources.ReadString(8335);
                    _FirstAbsoluteIdent = StringResources.ReadString(3165);
                    break;
                default:
                    _FirstIncrementalIdent = StringResources.ReadString(8329);
                    _FirstAbsoluteIdent = StringResources.ReadString(2879);
                    break;
            }

            string _SecondIncrementalIdent;
            string _SecondAbsoluteIdent;
            // Same mapping for the second axis.
            switch (_SecondDirection)
            {
                case EnumAxisDirection.X:
                    _SecondIncrementalIdent = StringResources.ReadString(8329);
                    _SecondAbsoluteIdent = StringResources.ReadString(2879);
                    break;
                case EnumAxisDirection.Y:
                    _SecondIncrementalIdent = StringResources.ReadString(8332);
                    _SecondAbsoluteIdent = StringResources.ReadString(2873);
                    break;
                case EnumAxisDirection.Z:
                    _SecondIncrementalIdent = StringResources.ReadString(8335);
                    _SecondAbsoluteIdent = StringResources.ReadString(3165);
                    break;
                default:
                    _SecondIncrementalIdent = StringResources.ReadString(8329);
                    _SecondAbsoluteIdent = StringResources.ReadString(2879);
                    break;
            }

            // Math.Sign gives -1, 0 or 1 and turns each magnitude-based component back toward the
            // end position. For example, a distance of -4 makes every second-axis step negative.
            int _FirstSign = Math.Sign(_FirstDistance);
            int _SecondSign = Math.Sign(_SecondDistance);

            // The feed mode is saved so it can be restored before each cutting move. The back-off
            // feed depends only on whether the machine units are metric.
            EnumFeedMode _ActualFeedMode = _ActualChannel.CurrentFeedMode;
            double _ReturnFeed = _InterpretationData.MachineSettings.Unit == EnumUnit.Metric ? EmbeddedDataReader.ReadDouble(113656) : EmbeddedDataReader.ReadDouble(113648);

            // First increment.
            NormalLinearMove _ApproachLinearMove = new NormalLinearMove();
            // The first step is a linear move at the cutting feed, one increment along the path,
            // in incremental coordinates.
            _ApproachLinearMove.CodeElement = CodeElement;
            _ApproachLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _Feed, null);
            _ApproachLinearMove.NewPosition.Add(_FirstIncrementalIdent, new FunctionParameter<double>(_FirstIncrementalIdent, _FirstStepValue * _FirstSign, null));
            _ApproachLinearMove.NewPosition.Add(_SecondIncrementalIdent, new FunctionParameter<double>(_SecondIncrementalIdent, _SecondStepValue * _SecondSign, null));

            // Each sub-function is interpreted against the same _InterpretationData, and its
            // action blocks are appended in order. Because the moves are incremental, this order
            // defines the path.
            foreach (ActionBlock _Action in _ApproachLinearMove.Interprete(_InterpretationData)
               .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }

            // From here the channel runs in an embedded feed mode. That mode stays in force for
            // the withdrawal and the next return move until the saved mode is restored.
            _ActualChannel.CurrentFeedMode = (EnumFeedMode)EmbeddedDataReader.ReadInt32(113664);

            // Withdrawal.
            NormalLinearMove _WithdrawalLinearMove = new NormalLinearMove();
            _WithdrawalLinearMove.CodeElement = CodeElement;
            _WithdrawalLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _ReturnFeed, null);
            // The withdrawal backs off along the path, against the direction of travel, by the
            // withdrawal components at the back-off feed.
            _WithdrawalLinearMove.NewPosition.Add(_FirstIncrementalIdent, new FunctionParameter<double>(_FirstIncrementalIdent, _FirstWithdrawalValue * -_FirstSign, null));
            _WithdrawalLinearMove.NewPosition.Add(_SecondIncrementalIdent, new FunctionParameter<double>(_SecondIncrementalIdent, _SecondWithdrawalValue * -_SecondSign, null));

            foreach (ActionBlock _Action in _WithdrawalLinearMove.Interprete(_InterpretationData)
              .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }

            // Pause.
            PauseFunctionIsoC _DwellPauseFunction = new PauseFunctionIsoC();
            _DwellPauseFunction.CodeElement = CodeElement;
            // The dwell after the first withdrawal uses the same time as every later dwell in the
            // loop.
            _DwellPauseFunction.Time = new FunctionParameter<double>(StringResources.ReadString(2879), _DwellTime, null);

            foreach (ActionBlock _Action in _DwellPauseFunction.Interprete(_InterpretationData)
             .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }

            // Each pass repeats return, step, withdrawal and dwell. The counter advances by an
            // embedded amount per pass, and the loop stops once it reaches _WhileCount.
            while (_SectionCount < _WhileCount)
            {
                _SectionCount += EmbeddedDataReader.ReadInt32(113668);

                // Return near the last cut position.
                NormalLinearMove _ReturnLinearMove = new NormalLinearMove();
                _ReturnLinearMove.CodeElement = CodeElement;
                _ReturnLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _ReturnFeed, null);
                // The return moves forward by the return components, still under the overridden
                // feed mode. This leaves the tool short of the last cut by the withdrawal minus
                // the return.
                _ReturnLinearMove.NewPosition.Add(_FirstIncrementalIdent, new FunctionParameter<double>(_FirstIncrementalIdent, _FirstReturnValue * _FirstSign, null));
                _ReturnLinearMove.NewPosition.Add(_SecondIncrementalIdent, new FunctionParameter<double>(_SecondIncrementalIdent, _SecondReturnValue * _SecondSign, null));

                foreach (ActionBlock _Action in _ReturnLinearMove.Interprete(_InterpretationData)
                  .SelectMany(_RF => _RF.ActionBlocks))
                {
                    _ProcessResult.ActionBlocks.Add(_Action);
                }

                // The saved feed mode is restored so the cutting step runs in the mode the program
                // was in.
                _ActualChannel.CurrentFeedMode = _ActualFeedMode;

                // Next increment.
                NormalLinearMove _StepLinearMove = new NormalLinearMove();
                _StepLinearMove.CodeElement = CodeElement;
                _StepLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _Feed, null);
                // The step covers the return gap plus one increment, so it ends one increment past
                // the previous cut. With a step component of 0.6, a withdrawal component of 0.3
                // and a return component R, the tool goes back 0.3, forward R, then forward 0.6 +
                // 0.3 - R, a net gain of 0.6.
                _StepLinearMove.NewPosition.Add(_FirstIncrementalIdent, new FunctionParameter<double>(_FirstIncrementalIdent, (_FirstStepValue + _FirstWithdrawalValue - _FirstReturnValue) * _FirstSign, null));
                _StepLinearMove.NewPosition.Add(_SecondIncrementalIdent, new FunctionParameter<double>(_SecondIncrementalIdent, (_SecondStepValue + _SecondWithdrawalValue - _SecondReturnValue) * _SecondSign, null));

                foreach (ActionBlock _Action in _StepLinearMove.Interprete(_InterpretationData)
                  .SelectMany(_RF => _RF.ActionBlocks))
                {
                    _ProcessResult.ActionBlocks.Add(_Action);
                }

                // The embedded feed mode is set again for this pass's withdrawal and for the next
                // return or exit move.
                _ActualChannel.CurrentFeedMode = (EnumFeedMode)EmbeddedDataReader.ReadInt32(113672);

                // Withdrawal.
                NormalLinearMove _StepWithdrawalLinearMove = new NormalLinearMove();
                _StepWithdrawalLinearMove.CodeElement = CodeElement;
                _StepWithdrawalLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _ReturnFeed, null);
                _StepWithdrawalLinearMove.NewPosition.Add(_FirstIncrementalIdent, new FunctionParameter<double>(_FirstIncrementalIdent, _FirstWithdrawalValue * -_FirstSign, null));
                _StepWithdrawalLinearMove.NewPosition.Add(_SecondIncrementalIdent, new FunctionParameter<double>(_SecondIncrementalIdent, _SecondWithdrawalValue * -_SecondSign, null));

                foreach (ActionBlock _Action in _StepWithdrawalLinearMove.Interprete(_InterpretationData)
                  .SelectMany(_RF => _RF.ActionBlocks))
                {
                    _ProcessResult.ActionBlocks.Add(_Action);
                }

                // Pause.
                PauseFunctionIsoC _PauseFunction = new PauseFunctionIsoC();
                _PauseFunction.CodeElement = CodeElement;
                _PauseFunction.Time = new FunctionParameter<double>(StringResources.ReadString(2879), _DwellTime, null);

                // The dwell closes every pass, so each withdrawal is followed by a pause before
                // the next return.
                foreach (ActionBlock _Action in _PauseFunction.Interprete(_InterpretationData)
                  .SelectMany(_RF => _RF.ActionBlocks))
                {
                    _ProcessResult.ActionBlocks.Add(_Action);
                }
            }

            // Return near the last cut position.
            NormalLinearMove _ExitLinearMove = new NormalLinearMove();
            _ExitLinearMove.CodeElement = CodeElement;
            _ExitLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _ReturnFeed, null);
            // After the loop, one more return is made under the overridden mode before the feed
            // mode is restored.
            _ExitLinearMove.NewPosition.Add(_FirstIncrementalIdent, new FunctionParameter<double>(_FirstIncrementalIdent, _FirstReturnValue * _FirstSign, null));
            _ExitLinearMove.NewPosition.Add(_SecondIncrementalIdent, new FunctionParameter<double>(_SecondIncrementalIdent, _SecondReturnValue * _SecondSign, null));

            foreach (ActionBlock _Action in _ExitLinearMove.Interprete(_InterpretationData)
              .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }

            // Restoring here means the finishing move, and anything interpreted after this cycle,
            // runs with the original feed mode.
            _ActualChannel.CurrentFeedMode = _ActualFeedMode;

            // Move to the end position.
            NormalLinearMove _FinishLinearMove = new NormalLinearMove();
            _FinishLinearMove.CodeElement = CodeElement;
            _FinishLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _Feed, null);
            // The final move is absolute on both axes at the cutting feed, so whatever remains
            // after the last whole increment is covered here and the tool ends at both programmed
            // positions.
            _FinishLinearMove.NewPosition.Add(_FirstAbsoluteIdent, new FunctionParameter<double>(_FirstAbsoluteIdent, _FirstEndPosition, null));
            _FinishLinearMove.NewPosition.Add(_SecondAbsoluteIdent, new FunctionParameter<double>(_SecondAbsoluteIdent, _SecondEndPosition, null));

            foreach (ActionBlock _Action in _FinishLinearMove.Interprete(_InterpretationData)
              .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }
        }

        /// <summary>
        /// Single-axis version of the cycle, with the same order of step, withdrawal, dwell, loop
        /// and finish as InterpreteTwoAxes. Here, withdrawals and returns are rapid moves, and the
        /// channel's feed mode is not touched.
        /// </summary>
        private void InterpreteOneAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _ProcessResult, double _EndPosition, double _Distance, EnumAxisDirection _Direction, double _Increment, double _Withdrawal, double _DwellTime, double _Feed)
        {
            int _SectionCount = EmbeddedDataReader.ReadInt32(113676);
            double _ReturnFactor = EmbeddedDataReader.ReadDouble(113680);

            string _IncrementalIdent;
            string _AbsoluteIdent;
            // Maps the direction to the incremental and absolute identifiers, with X as the
            // fallback.
            switch (_Direction)
            {
                case EnumAxisDirection.X:
                    _IncrementalIdent = StringResources.ReadString(8329);
                    _AbsoluteIdent = StringResources.ReadString(2879);
                    break;
                case EnumAxisDirection.Y:
                    _IncrementalIdent = StringResources.ReadString(8332);
                    _AbsoluteIdent = StringResources.ReadString(2873);
                    break;
                case EnumAxisDirection.Z:
                    _IncrementalIdent = StringResources.ReadString(8335);
                    _AbsoluteIdent = StringResources.ReadString(3165);
                    break;
                default:
                    _IncrementalIdent = StringResources.ReadString(8329);
                    _AbsoluteIdent = StringResources.ReadString(2879);
                    break;
            }

            // The loop bound is the distance magnitude over the increment, truncated: a distance
            // of -10.5 with an increment of 2 gives 5.
            int _WhileCount = (int)(Math.Abs(_Distance) / _Increment);
            // The return distance is the withdrawal divided by an embedded value and scaled by
            // _ReturnFactor. _Sign turns every magnitude toward the end position.
            double _ReturnValue = _Withdrawal / EmbeddedDataReader.ReadDouble(113688) * _ReturnFactor;
            int _Sign = Math.Sign(_Distance);

            // First increment.
            NormalLinearMove _ApproachLinearMove = new NormalLinearMove();
            _ApproachLinearMove.CodeElement = CodeElement;
            _ApproachLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _Feed, null);
            // The first step is one increment toward the end at the cutting feed.
            _ApproachLinearMove.NewPosition.Add(_IncrementalIdent, new FunctionParameter<double>(_IncrementalIdent, _Increment * _Sign, null));

            foreach (ActionBlock _Action in _ApproachLinearMove.Interprete(_InterpretationData)
              .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }

            // Withdrawal.
            RapidMoveFunction _WithdrawalRapidMove = new RapidMoveFunction();
            _WithdrawalRapidMove.CodeElement = CodeElement;
            // The withdrawal is a rapid move back by the full withdrawal distance, opposite to the
            // direction of travel.
            _WithdrawalRapidMove.NewPosition.Add(_IncrementalIdent, new FunctionParameter<double>(_IncrementalIdent, _Withdrawal * -_Sign, null));

            foreach (ActionBlock _Action in _WithdrawalRapidMove.Interprete(_InterpretationData)
              .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }

            // Pause.
            PauseFunctionIsoC _DwellPauseFunction = new PauseFunctionIsoC();
            _DwellPauseFunction.CodeElement = CodeElement;
            _DwellPauseFunction.Time = new FunctionParameter<double>(StringResources.ReadString(2879), _DwellTime, null);

            foreach (ActionBlock _Action in _DwellPauseFunction.Interprete(_InterpretationData)
              .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }

            while (_SectionCount < _WhileCount)
            {
                // The counter advances by an embedded amount each pass until it reaches
                // _WhileCount.
                _SectionCount += EmbeddedDataReader.ReadInt32(113696);

                // Return near the last cut position.
                RapidMoveFunction _ReturnRapidMove = new RapidMoveFunction();
                _ReturnRapidMove.CodeElement = CodeElement;
                // The rapid return moves forward by _ReturnValue, stopping short of the last cut
                // by the withdrawal minus the return.
                _ReturnRapidMove.NewPosition.Add(_IncrementalIdent, new FunctionParameter<double>(_IncrementalIdent, _ReturnValue * _Sign, null));

                foreach (ActionBlock _Action in _ReturnRapidMove.Interprete(_InterpretationData)
                  .SelectMany(_RF => _RF.ActionBlocks))
                {
                    _ProcessResult.ActionBlocks.Add(_Action);
                }

                // Next increment.
                NormalLinearMove _StepLinearMove = new NormalLinearMove();
                _StepLinearMove.CodeElement = CodeElement;
                _StepLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _Feed, null);
                // The step adds back the remaining gap plus one increment. With an increment of 2,
                // a withdrawal of 1 and a return R, the tool goes back 1, forward R, then forward
                // 2 + 1 - R, so each cut lands exactly 2 beyond the previous one.
                _StepLinearMove.NewPosition.Add(_IncrementalIdent, new FunctionParameter<double>(_IncrementalIdent, (_Increment + _Withdrawal - _ReturnValue) * _Sign, null));

                foreach (ActionBlock _Action in _StepLinearMove.Interprete(_InterpretationData)
                  .SelectMany(_RF => _RF.ActionBlocks))
                {
                    _ProcessResult.ActionBlocks.Add(_Action);
                }

                // Withdrawal.
                RapidMoveFunction _StepWithdrawalRapidMove = new RapidMoveFunction();
                _StepWithdrawalRapidMove.CodeElement = CodeElement;
                _StepWithdrawalRapidMove.NewPosition.Add(_IncrementalIdent, new FunctionParameter<double>(_IncrementalIdent, _Withdrawal * -_Sign, null));

                foreach (ActionBlock _Action in _StepWithdrawalRapidMove.Interprete(_InterpretationData)
                  .SelectMany(_RF => _RF.ActionBlocks))
                {
                    _ProcessResult.ActionBlocks.Add(_Action);
                }

                // Pause.
                PauseFunctionIsoC _PauseFunction = new PauseFunctionIsoC();
                _PauseFunction.CodeElement = CodeElement;
                _PauseFunction.Time = new FunctionParameter<double>(StringResources.ReadString(2879), _DwellTime, null);

                foreach (ActionBlock _Action in _PauseFunction.Interprete(_InterpretationData)
                  .SelectMany(_RF => _RF.ActionBlocks))
                {
                    _ProcessResult.ActionBlocks.Add(_Action);
                }
            }

            // Return near the last cut position.
            RapidMoveFunction _ExitRapidMove = new RapidMoveFunction();
            _ExitRapidMove.CodeElement = CodeElement;
            // A last rapid return follows the final dwell, so the finishing move starts from the
            // same offset as each loop step.
            _ExitRapidMove.NewPosition.Add(_IncrementalIdent, new FunctionParameter<double>(_IncrementalIdent, _ReturnValue * _Sign, null));

            foreach (ActionBlock _Action in _ExitRapidMove.Interprete(_InterpretationData)
              .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }

            // Move to the end position.
            NormalLinearMove _FinishLinearMove = new NormalLinearMove();
            _FinishLinearMove.CodeElement = CodeElement;
            _FinishLinearMove.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), _Feed, null);
            // The finishing move is absolute at the cutting feed, so the tool ends at the
            // programmed position whatever remainder the truncated loop count left.
            _FinishLinearMove.NewPosition.Add(_AbsoluteIdent, new FunctionParameter<double>(_AbsoluteIdent, _EndPosition, null));

            foreach (ActionBlock _Action in _FinishLinearMove.Interprete(_InterpretationData)
              .SelectMany(_RF => _RF.ActionBlocks))
            {
                _ProcessResult.ActionBlocks.Add(_Action);
            }
        }

        /// <summary>
        /// Creates a fresh instance for each code element and initializes it from that element, so
        /// parameter values parsed for one occurrence stay with that instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ChipsBreakerFunction _Result = new ChipsBreakerFunction();
            _Result.InitializeFromCodeElement(_FunctionCodeElement);

            return _Result;
        }
    }
}
