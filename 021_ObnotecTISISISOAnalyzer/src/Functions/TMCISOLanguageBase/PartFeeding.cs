/*
 * Interprets a G912 part-feeding block by building other interpreter functions in turn and
 * collecting their machine action blocks: tool selection, an optional spindle speed, collet
 * opening, the G54 origin, a feed-axis move, collet closing with pauses, and the end spindle
 * speed. Interprete reads the four optional parameters into private fields and reads the
 * type-of-feeding and rest-mode registers. It then selects the feeding tool and takes one of three
 * paths: simulation, with rest, or without rest. Each helper calls SetParent(Block) on a child
 * function, interprets it against the same InterpretationDataGeneral and appends its action blocks
 * to one shared InterpreterResult, so the order of the calls is the order of the resulting
 * actions. The simulation path writes registers back into the interpretation data, and every path
 * that finishes sets a position variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using SpindleRotationM3 = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedClockWise;
using SpindleRotationM4 = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedCounterClockWise;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(HelpIdent = "G912", Name = "ISOAnalyzerG912_PartFeeding")]
    public partial class PartFeeding : SimpleFunction
    {
        /// <summary>
        /// Working values copied from the parameters in Interprete. A field is assigned only when
        /// its parameter has a value, so an absent parameter leaves the value from an earlier call
        /// on the same instance, or the type default (0) on a fresh instance made by
        /// CreateInstance.
        /// </summary>
        private double _PartsFeedingFeed;
        private double _PartFeedingSpindleSpeed;
        /// <summary>
        /// Only compared against zero in HandleEndSpindleSpeed, where it decides whether an end
        /// speed is applied; the speed itself is read from a register.
        /// </summary>
        private int _EndSpindleSpeed;
        private double _LengthLoaded;
        /// <summary>
        /// Read from a register on each Interprete call, with EnumTypeOfFeedingG912.Length as the
        /// default. Values above EnumTypeOfFeedingG912.Time select the simulation path, and
        /// AddSimulationActions compares it with the computed simulation mode.
        /// </summary>
        private int _TypeOfFeeding;

        public int InversingFactor { get; set; }

        /// <summary>
        /// Optional feed. When it is present, moves are linear moves at this feed in length-by-time
        /// feed mode. When it is absent, moves are rapid moves.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerPartFeedingPartFeedingFeedDescription",
                           LineOrder = 1,
                           Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G912_A_ISO.png",
                           UnitType = EnumUnitType.Feed,
                           IsOptional = true,
                           Name = "ISOAnalyzerFeedrateForPartFeedingName")]
        public FunctionParameter<double> PartFeedingFeed { get; set; }

        /// <summary>
        /// Optional spindle speed applied before the collet opens. The sign selects the direction:
        /// a negative value gives counter-clockwise rotation at its absolute value.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerPartFeedingPartFeedingSpindleSpeedDescription",
                           LineOrder = 2,
                           Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G912_B_ISO.png",
                           UnitType = EnumUnitType.SpindleSpeed,
                           IsOptional = true,
                           Name = "ISOAnalyzerSpindleSpeedForPartFeedingName")]
        public FunctionParameter<double> PartFeedingSpindleSpeed { get; set; }

        /// <summary>
        /// Optional. Any nonzero value turns on restoring a spindle speed after the collet closes,
        /// and that speed is read from a register.
        /// </summary>
        [FunctionParameter(
            LineOrder = 3,
            Description = "ISOAnalyzerPartFeedingEndSpindleSpeedDescription",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G912_C_ISO.png",
            IsOptional = true,
            Name = "ISOAnalyzerPartFeedingEndSpindleSpeedName")]
        public FunctionParameter<int> EndSpindleSpeed { get; set; }

        /// <summary>
        /// Optional feed length. It is required only on the simulation path (type of feeding above
        /// Time), where it is added to the feed position register and used as the distance of the
        /// non-positioned move.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerPartFeedingLengthLoadedDescription",
                           LineOrder = 4,
                           Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G912_Z_ALL.png",
                           UnitType = EnumUnitType.Length,
                           IsOptional = true,
                           Name = "ISOAnalyzerDistanceFeedingForPartialFeedingName")]
        public FunctionParameter<double> LengthLoaded { get; set; }

        /// <summary>
        /// Each parameter gets its name from Resources, so the parameters start without values
        /// until the block's code supplies them.
        /// </summary>
        public PartFeeding()
        {
            PartFeedingFeed = new FunctionParameter<double>(Resources.G912_A_P_PartFeedingFeed);
            PartFeedingSpindleSpeed = new FunctionParameter<double>(Resources.G912_B_P_PartFeedingSpindleSpeed);
            EndSpindleSpeed = new FunctionParameter<int>(Resources.G912_C_P_EndSpindleSpeed);
            LengthLoaded = new FunctionParameter<Double>(Resources.G912_Z_P_LenghtLoaded);
            SoftProcessing = LibraryResources.G912MustBeProcessedInSoftMode;
        }

        /// <summary>
        /// Returns a list with one InterpreterResult. Action blocks opened from this function and
        /// from the source element at the start are closed on every return path, including the
        /// early error return.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var activeChannel = _InterpretationData.InterpretationDataChannels.FirstOrDefault(_item => _item.Key == _InterpretationData.ActualChannel).Value;
            var resultsList = new List<InterpreterResult>();
            var interpreterResult = new InterpreterResult();
            resultsList.Add(interpreterResult);
            interpreterResult.AddActionBlocksFrom(this);
            interpreterResult.AddActionBlocksFrom(_InterpretationData.ActualSourceCodeElement);

            // Both registers are cast to int and default to Length and Disable, so without them
            // the block runs the no-rest path with a length type of feeding.
            _TypeOfFeeding = (int)_InterpretationData.GetAxisValueFromRegisterOrDefault(Resources.G912_P_RegisterTypeOfFeeding, (int)EnumTypeOfFeedingG912.Length);
            int iTypeOfRestMode = (int)_InterpretationData.GetAxisValueFromRegisterOrDefault(Resources.G912_P_RegisterTypeofRestMode, (int)EnumTypeOfFeedRegisterValue.Disable);

            if (PartFeedingFeed.HasValue)
                _PartsFeedingFeed = GetFunctionParameterValue<double>(PartFeedingFeed, _InterpretationData, interpreterResult);
            if (PartFeedingSpindleSpeed.HasValue)
                _PartFeedingSpindleSpeed = GetFunctionParameterValue<double>(PartFeedingSpindleSpeed, _InterpretationData, interpreterResult);
            if (EndSpindleSpeed.HasValue)
                _EndSpindleSpeed = GetFunctionParameterValue<int>(EndSpindleSpeed, _InterpretationData, interpreterResult);
            // LengthLoaded is checked first because the simulation path adds it to the feed
            // position. Without it, a type of feeding above Time is reported as an interpreter
            // exception, and no tool, collet or move actions are produced.
            if (LengthLoaded.HasValue)
                _LengthLoaded = GetFunctionParameterValue<double>(LengthLoaded, _InterpretationData, interpreterResult);
            else if (_TypeOfFeeding > (int)EnumTypeOfFeedingG912.Time)
            {
                var interpreterExceptionList = InterpreterException.LogNewInterpreterException(interpreterResult);
                var newEx = new InterpreterException(Resources.G912_PartFeedingSpindleSpeedMissing, null);
                newEx.SetData(Block);
                interpreterExceptionList.Add(newEx);
                interpreterResult.CloseActionBlocksFrom(_InterpretationData.ActualSourceCodeElement);
                return resultsList;
            }
            // The feeding tool is selected on every path that gets this far, before any spindle,
            // collet or move action.
            SetFeedingTool(_InterpretationData, interpreterResult);
            if (_TypeOfFeeding > (int)EnumTypeOfFeedingG912.Time)
            {
                // The simulation path returns here, so the rest-mode register plays no part in it.
                // A false result from AddSimulationActions (a position mismatch) is not acted on
                // here, because the exception is already logged in the result.
                AddSimulationActions(_InterpretationData, interpreterResult);
                interpreterResult.CloseActionBlocksFrom(_InterpretationData.ActualSourceCodeElement);
                return resultsList;
            }
            // Any rest mode above Disable uses the shifted rest sequence.
            // ProcessPartFeedingWithRest reads the same register again to compute the shift size.
            if (iTypeOfRestMode > (int)EnumTypeOfFeedRegisterValue.Disable)
                ProcessPartFeedingWithRest(_InterpretationData, interpreterResult);
            else
                ProcessPartFeedingWithoutRest(_InterpretationData, interpreterResult);
            interpreterResult.CloseActionBlocksFrom(_InterpretationData.ActualSourceCodeElement);
            return resultsList;
        }

        /// <summary>
        /// Selects the G54 origin by interpreting an OriginShiftingG54 child and appending its
        /// action blocks. Every feeding sequence calls it after opening the collet and before the
        /// feed move.
        /// </summary>
        private void Process(InterpretationDataGeneral InterpretationData, InterpreterResult result)
        {
            var origin = new OriginShiftingG54();
            origin.SetParent(Block);
            foreach (var actionBlock in origin.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                result.ActionBlocks.Add(actionBlock);
        }

        /// <summary>
        /// Handles the simulation type of feeding. It computes the simulation mode and the target
        /// feed position, stores both in result registers, and checks the position against the
        /// expected one when the type of feeding equals the mode. It then shifts Z by the distance
        /// still to travel and runs the collet sequence with either a move to the feed position or
        /// a relative move of _LengthLoaded. Returns false, with only the register writes done,
        /// when the check fails.
        /// </summary>
        private bool AddSimulationActions(InterpretationDataGeneral InterpretationData, InterpreterResult result)
        {
            // The mode is the register value plus a fixed offset. Later it is compared against
            // _TypeOfFeeding and against the FeedToPosition and AxisUpdate modes to choose the
            // move and whether the axis variable is updated.
            int simulationMode = (int)InterpretationData.GetRegisterValueOrDefault(DefaultRegister.SimulationModeRegister, DefaultRegister.DefaultSimulationMode) + DefaultRegister.SimulationModeOffset;
            InterpretationData.SetRegisterValue(new RegisterValue(DefaultRegister.SimulationRegisterGroup, DefaultRegister.SimulationModeResultRegister, simulationMode));
            // Target feed position is the stored feed position plus the loaded length. For
            // example, a stored 200 and a loaded 35 give 235, which is written to the result
            // register for later blocks to read.
            double feedPosition = InterpretationData.GetRegisterValueOrDefault(DefaultRegister.FeedPositionRegister, DefaultRegister.DefaultFeedPosition) + _LengthLoaded;
            InterpretationData.SetRegisterValue(new RegisterValue(DefaultRegister.SimulationRegisterGroup, DefaultRegister.FeedPositionResultRegister, feedPosition));

            if (_TypeOfFeeding == simulationMode)
            {
                // Both values are rounded to PositionDecimals before they are subtracted, so tiny
                // floating-point differences below that precision cannot trigger the mismatch
                // exception. Only a difference greater than PositionTolerance fails.
                if (Math.Abs(Math.Round(feedPosition, DefaultRegister.PositionDecimals) - Math.Round(InterpretationData.GetRegisterValueOrDefault(DefaultRegister.ExpectedFeedPositionRegister, DefaultRegister.DefaultFeedPosition), DefaultRegister.PositionDecimals)) > DefaultRegister.PositionTolerance)
                {
                    var interpreterExceptionList = InterpreterException.LogNewInterpreterException(result);
                    var newEx = new InterpreterException(Resources.G912_SimulationPositionMismatch, null);
                    newEx.SetData(Block);
                    interpreterExceptionList.Add(newEx);
                    return false;
                }
            }

            // Distance still to travel from the actual feed position to the target. For example,
            // actual 250 and target 235 give 15, so the G52 shift is -15 × UnitFactor.
            double feedDistance = InterpretationData.GetRegisterValueOrDefault(DefaultRegister.ActualFeedPositionRegister, DefaultRegister.DefaultFeedPosition) - feedPosition;
            AddShifting(InterpretationData, result, -feedDistance * UnitFactor);

            ConstantSurfaceSpeedParameter constantSurfaceSpeedParameter;
            bool blockConstantSurfaceSpeed = HandleConstantSurfaceSpeedMode(InterpretationData, result, out constantSurfaceSpeedParameter);
            // The spindle and constant surface speed are handled before the collet opens, and the
            // blocked-CSS flag is carried to HandleEndSpindleSpeed after the collet closes so that
            // CSS can be switched back on.
            OpenCollet(InterpretationData, result);
            Process(InterpretationData, result);

            if (simulationMode == DefaultRegister.FeedToPositionSimulationMode)
                MoveToFeedPosition(InterpretationData, result);
            else
            {
                // With a feed, the move is wrapped in length-by-time feed mode and then
                // length-by-rotation mode is selected again, so the F value is read per time unit
                // only for this move.
                if (PartFeedingFeed.HasValue)
                {
                    var feedModeFunc = new SetFeedModeLengthByTime();
                    feedModeFunc.SetParent(Block);
                    foreach (var actionBlock in feedModeFunc.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                        result.ActionBlocks.Add(actionBlock);

                    var moveFile = new NormalLinearMove();
                    moveFile.SetParent(Block);
                    moveFile.Feed = new FunctionParameter<double>(Resources.G912_P_F, _PartsFeedingFeed, null);
                    // The axis is registered under the G912_P_Z key but named G912_P_FeedAxis. The
                    // distance is the loaded length converted by UnitFactor.
                    moveFile.AxisParameters.Add(Resources.G912_P_Z, new FunctionParameter<double>(Resources.G912_P_FeedAxis, _LengthLoaded * UnitFactor, null));
                    foreach (var actionBlock in moveFile.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                        result.ActionBlocks.Add(actionBlock);

                    var rotationFeedModeFunc = new SetFeedModeLengthByRotation();
                    rotationFeedModeFunc.SetParent(Block);
                    foreach (var actionBlock in rotationFeedModeFunc.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                        result.ActionBlocks.Add(actionBlock);
                }
                else
                {
                    // Without a feed, the loaded length is traversed as a rapid move on the feed
                    // axis key.
                    var moveFunc = new RapidMoveFunction();
                    moveFunc.SetParent(Block);
                    moveFunc.AxisParameters.Add(Resources.G912_P_FeedAxis, new FunctionParameter<double>(Resources.G912_P_FeedAxis, _LengthLoaded * UnitFactor, null));
                    foreach (var actionBlock in moveFunc.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                        result.ActionBlocks.Add(actionBlock);
                }
            }

            CloseCollet(InterpretationData, result);
            HandleEndSpindleSpeed(InterpretationData, result, blockConstantSurfaceSpeed, constantSurfaceSpeedParameter);

            // After a matched simulation, the mode and feed-position result registers are reset,
            // so a following block does not see a stale simulation mode.
            if (_TypeOfFeeding == simulationMode)
            {
                InterpretationData.SetRegisterValue(new RegisterValue(DefaultRegister.SimulationRegisterGroup, DefaultRegister.SimulationModeResultRegister, DefaultRegister.SimulationResetValue));
                InterpretationData.SetRegisterValue(new RegisterValue(DefaultRegister.SimulationRegisterGroup, DefaultRegister.FeedPositionResultRegister, DefaultRegister.SimulationResetValue));
            }
            // Only the AxisUpdate simulation mode writes the simulation position variable.
            if (simulationMode == DefaultRegister.AxisUpdateSimulationMode)
                UpdateSimulationAxisVariable(InterpretationData);
            return true;
        }

        /// <summary>
        /// Adds an additive Z shift through an AddingShiftingG52 child. The caller passes the value
        /// already multiplied by UnitFactor, and its sign is kept as given.
        /// </summary>
        private void AddShifting(InterpretationDataGeneral InterpretationData, InterpreterResult result, double shift)
        {
            var shifting = new AddingShiftingG52();
            shifting.SetParent(Block);
            shifting.AddAxisParameter(new FunctionParameter<double>(Resources.G912_P_Z, shift, null));
            foreach (var actionBlock in shifting.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                result.ActionBlocks.Add(actionBlock);
        }

        /// <summary>
        /// Writes the simulation position variable from the first MainSpindleZ axis of the main
        /// channel. Nothing is written when no such axis exists or when it has no register in the
        /// actual channel.
        /// </summary>
        private static void UpdateSimulationAxisVariable(InterpretationDataGeneral InterpretationData)
        {
            var axes = InterpretationData.Machine.Channels[DefaultRegister.MainChannelNumber].Axes;
            var axis = axes.FirstOrDefault(_item => _item.Value.AxisType == EnumAxisType.MainSpindleZ).Value;
            if (axis != null)
            {
                var axisRegister = InterpretationData.GetAxisRegister(InterpretationData.ActualChannel, axis.Name);
                if (axisRegister != null)
                {
                    int toolOffsetNumber = (int)InterpretationData.GetRegisterValueOrDefault(DefaultRegister.ToolOffsetNumberRegister, DefaultRegister.DefaultToolOffsetNumber);
                    // Tool offsets are stored in consecutive register groups: the register is base
                    // + (number − FirstToolOffsetNumber) × step. For example, a base of B, a first
                    // number of 1, a step of S and offset number 3 address register B + 2S.
                    double toolOffset = InterpretationData.GetRegisterValueOrDefault(DefaultRegister.ToolOffsetBaseRegister + (toolOffsetNumber - DefaultRegister.FirstToolOffsetNumber) * DefaultRegister.ToolOffsetRegisterStep, DefaultRegister.DefaultToolOffset);
                    // The variable is the axis position plus that tool offset plus an extra
                    // position offset register.
                    double position = axisRegister.Position.Value + toolOffset + InterpretationData.GetRegisterValueOrDefault(DefaultRegister.SimulationPositionOffsetRegister, DefaultRegister.DefaultPositionOffset);
                    InterpretationData.Variables.SetVariable(DefaultRegister.SimulationPositionVariable, new VariableValue(DefaultRegister.PositionVariableType, position));
                }
            }
        }

        /// <summary>
        /// Writes the rest position variable for the first CounterSpindleZ axis of the main
        /// channel. The value is the sum of five rest-position registers, each defaulting to
        /// DefaultRestPosition, plus the axis register's current shift.
        /// </summary>
        private static void UpdateRestAxisVariable(InterpretationDataGeneral InterpretationData)
        {
            var axes = InterpretationData.Machine.Channels[DefaultRegister.MainChannelNumber].Axes;
            var axis = axes.FirstOrDefault(_item => _item.Value.AxisType == EnumAxisType.CounterSpindleZ).Value;
            if (axis != null)
            {
                var axisRegister = InterpretationData.GetAxisRegister(InterpretationData.ActualChannel, axis.Name);
                if (axisRegister != null)
                {
                    double position = InterpretationData.GetRegisterValueOrDefault(DefaultRegister.RestPositionRegister1, DefaultRegister.DefaultRestPosition)
                        + InterpretationData.GetRegisterValueOrDefault(DefaultRegister.RestPositionRegister2, DefaultRegister.DefaultRestPosition)
                        + InterpretationData.GetRegisterValueOrDefault(DefaultRegister.RestPositionRegister3, DefaultRegister.DefaultRestPosition)
                        + InterpretationData.GetRegisterValueOrDefault(DefaultRegister.RestPositionRegister4, DefaultRegister.DefaultRestPosition)
                        + InterpretationData.GetRegisterValueOrDefault(DefaultRegister.RestPositionRegister5, DefaultRegister.DefaultRestPosition)
                        + axisRegister.Shift.Value;
                    InterpretationData.Variables.SetVariable(DefaultRegister.RestPositionVariable, new VariableValue(DefaultRegister.PositionVariableType, position));
                }
            }
        }

        /// <summary>
        /// Writes the no-rest position variable from the BarFeeder axis. It stores the programmed
        /// position, not the current position, and does nothing if the axis or its register is
        /// missing.
        /// </summary>
        private static void UpdateNoRestAxisVariable(InterpretationDataGeneral InterpretationData)
        {
            var axes = InterpretationData.Machine.Channels[DefaultRegister.MainChannelNumber].Axes;
            var axis = axes.FirstOrDefault(_item => _item.Value.AxisType == EnumAxisType.BarFeeder).Value;
            if (axis != null)
            {
                var axisRegister = InterpretationData.GetAxisRegister(InterpretationData.ActualChannel, axis.Name);
                if (axisRegister != null)
                    InterpretationData.Variables.SetVariable(DefaultRegister.NoRestPositionVariable, new VariableValue(DefaultRegister.PositionVariableType, axisRegister.Position.ProgrammedValue));
            }
        }

        /// <summary>
        /// Runs after the collet closes. When _EndSpindleSpeed is nonzero, it reads the end speed
        /// from a register, and the sign chooses the direction. A negative value such as −1500
        /// becomes counter-clockwise at 1500. With CSS not blocked, it sets a plain spindle speed.
        /// With CSS blocked, it switches CSS back on at that value.
        /// </summary>
        private void HandleEndSpindleSpeed(InterpretationDataGeneral InterpretationData, InterpreterResult result, bool blockConstantSurfaceSpeed,
                                           ConstantSurfaceSpeedParameter constantSurfaceSpeedParameter)
        {
            var actualChannel = InterpretationData.InterpretationDataChannels[InterpretationData.ActualChannel];
            if (_EndSpindleSpeed != 0)
            {
                double endSpindleSpeed = InterpretationData.GetAxisValueFromRegisterOrDefault(Resources.G912_P_RegisterEndSpindleSpeed, DefaultRegister.DefaultEndSpindleSpeed);
                if (!blockConstantSurfaceSpeed)
                {
                    SetSpindleRotationSpeed setSpindleRotationSpeed = null;
                    if (endSpindleSpeed >= 0)
                        setSpindleRotationSpeed = new SpindleRotationM3();
                    else
                    {
                        setSpindleRotationSpeed = new SpindleRotationM4();
                        endSpindleSpeed = Math.Abs(endSpindleSpeed);
                    }
                    // A plain spindle speed here also clears the CSS active flag, if the channel
                    // holds CSS data, so CSS stays off after the block.
                    if (actualChannel.ActiveFunctions.HasFunctionDataType(typeof(ConstantSurfaceSpeedParameter)))
                    {
                        constantSurfaceSpeedParameter = actualChannel.GetFunctionData<ConstantSurfaceSpeedParameter>();
                        constantSurfaceSpeedParameter.IsConstantSurfaceSpeedActive = false;
                    }
                    setSpindleRotationSpeed.SetParent(Block);
                    setSpindleRotationSpeed.Spindle = InterpretationData.Machine.Channels[InterpretationData.ActualChannel].MainSpindle;
                    setSpindleRotationSpeed.RotationSpeed = new FunctionParameter<double>(Resources.G912_P_S, endSpindleSpeed, null);
                    foreach (var actionBlock in setSpindleRotationSpeed.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                        result.ActionBlocks.Add(actionBlock);
                }
                else
                {
                    // This branch is reached only when HandleConstantSurfaceSpeedMode found active
                    // CSS data, so the parameter is non-null. Its spindle is reused when it is
                    // set, and otherwise the channel's main spindle is used.
                    var constantSurfaceSpeedFunction = new ConstantSurfaceSpeedFunctionON();
                    constantSurfaceSpeedFunction.Spindle = string.IsNullOrEmpty(constantSurfaceSpeedParameter.Spindle)
                        ? InterpretationData.Machine.Channels[InterpretationData.ActualChannel].MainSpindle
                        : constantSurfaceSpeedParameter.Spindle;
                    if (endSpindleSpeed >= 0)
                        constantSurfaceSpeedFunction.Direction = EnumCircularDirectionG96.Clockwise;
                    else
                    {
                        constantSurfaceSpeedFunction.Direction = EnumCircularDirectionG96.CounterClockwise;
                        endSpindleSpeed = Math.Abs(endSpindleSpeed);
                    }
                    constantSurfaceSpeedFunction.SpindleSpeed = new FunctionParameter<double>(Resources.G912_P_S, endSpindleSpeed, null);
                    constantSurfaceSpeedFunction.SetParent(Block);
                    foreach (var actionBlock in constantSurfaceSpeedFunction.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                        result.ActionBlocks.Add(actionBlock);
                }
            }
        }

        /// <summary>
        /// Produces a pause from the before-close register, the collet close, then a pause from the
        /// after-close register, in that order. For actions whose function is a
        /// CloseColletFunction, the duration is divided by the close time factor register. For
        /// example, 2 s with a factor of 0.5 becomes 4 s. Factors within TimeFactorTolerance of
        /// zero leave the duration unchanged, which avoids division by zero.
        /// </summary>
        private void CloseCollet(InterpretationDataGeneral InterpretationData, InterpreterResult result)
        {
            var pauseFunction = new PauseFunctionIsoC();
            pauseFunction.SetParent(Block);
            // The first pause gets a new Time parameter. The later pauses in this method and in
            // OpenCollet set Time.Value on the one created by PauseFunctionIsoC.
            pauseFunction.Time = new FunctionParameter<double>(Resources.G912_P_P, InterpretationData.GetAxisValueFromRegisterOrDefault(Resources.G912_P_RegisterPauseBeforeClose, DefaultRegister.DefaultPause), null);
            foreach (var actionBlock in pauseFunction.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
            {
                foreach (var machineAction in actionBlock.MachineActions.Where(_action => _action.Function is CloseColletFunction))
                {
                    double timeFactor = InterpretationData.GetRegisterValueOrDefault(DefaultRegister.CloseColletTimeFactorRegister, DefaultRegister.DefaultTimeFactor);
                    if (Math.Abs(timeFactor) > DefaultRegister.TimeFactorTolerance)
                        machineAction.Duration = machineAction.Duration / timeFactor;
                }
                result.ActionBlocks.Add(actionBlock);
            }

            var closeColletFunc = new CloseColletFunction();
            closeColletFunc.SetParent(Block);
            // Collet number, flags and option come from DefaultParameter constants, not from the
            // block.
            closeColletFunc.ColletNumber = DefaultParameter.CloseColletHessentialParameter;
            closeColletFunc.ColletFlags = DefaultParameter.CloseColletFlagsParameter;
            closeColletFunc.ColletOption = DefaultParameter.CloseColletOptionalParameter;
            foreach (var actionBlock in closeColletFunc.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
            {
                foreach (var machineAction in actionBlock.MachineActions.Where(_action => _action.Function is CloseColletFunction))
                {
                    double timeFactor = InterpretationData.GetRegisterValueOrDefault(DefaultRegister.CloseColletTimeFactorRegister, DefaultRegister.DefaultTimeFactor);
                    if (Math.Abs(timeFactor) > DefaultRegister.TimeFactorTolerance)
                        machineAction.Duration = machineAction.Duration / timeFactor;
                }
                result.ActionBlocks.Add(actionBlock);
            }

            pauseFunction = new PauseFunctionIsoC();
            pauseFunction.SetParent(Block);
            pauseFunction.Time.Value = InterpretationData.GetAxisValueFromRegisterOrDefault(Resources.G912_P_RegisterPauseAfterClose, DefaultRegister.DefaultPause);
            foreach (var actionBlock in pauseFunction.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                result.ActionBlocks.Add(actionBlock);
        }

        /// <summary>
        /// Moves Z to the feed position register plus the feed offset register, converted by
        /// UnitFactor. It uses the same feed or rapid choice and feed-mode wrapping as the
        /// simulation move, but it targets a computed position instead of the loaded length.
        /// </summary>
        private void MoveToFeedPosition(InterpretationDataGeneral InterpretationData, InterpreterResult result)
        {
            double feedPosition = InterpretationData.GetAxisValueFromRegisterOrDefault(Resources.G912_P_RegisterFeedPosition, DefaultRegister.DefaultFeedPosition)
                + InterpretationData.GetAxisValueFromRegisterOrDefault(Resources.G912_P_RegisterFeedOffset, DefaultRegister.DefaultFeedOffset);
            if (PartFeedingFeed.HasValue)
            {
                var feedModeFunc = new SetFeedModeLengthByTime();
                feedModeFunc.SetParent(Block);
                foreach (var actionBlock in feedModeFunc.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                    result.ActionBlocks.Add(actionBlock);

                var func = new NormalLinearMove();
                func.SetParent(Block);
                func.Feed = new FunctionParameter<double>(Resources.G912_P_F, _PartsFeedingFeed, null);
                func.AxisParameters.Add(Resources.G912_P_Z, new FunctionParameter<double>(Resources.G912_P_Z, feedPosition * UnitFactor, null));
                foreach (var actionBlock in func.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                    result.ActionBlocks.Add(actionBlock);

                var rotationFeedModeFunc = new SetFeedModeLengthByRotation();
                rotationFeedModeFunc.SetParent(Block);
                foreach (var actionBlock in rotationFeedModeFunc.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                    result.ActionBlocks.Add(actionBlock);
            }
            else
            {
                var rapidMoveFunc = new RapidMoveFunction();
                rapidMoveFunc.SetParent(Block);
                rapidMoveFunc.AxisParameters.Add(Resources.G912_P_Z, new FunctionParameter<double>(Resources.G912_P_Z, feedPosition * UnitFactor, null));
                foreach (var actionBlock in rapidMoveFunc.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                    result.ActionBlocks.Add(actionBlock);
            }
        }

        /// <summary>
        /// Selects the tool given by the feeding tool head and feeding tool number registers,
        /// falling back to their defaults, by interpreting a ToolSetFunction child. Interprete
        /// calls it before any path splits.
        /// </summary>
        private void SetFeedingTool(InterpretationDataGeneral InterpretationData, InterpreterResult result)
        {
            int toolHead = (int)InterpretationData.GetRegisterValueOrDefault(DefaultRegister.FeedingToolHeadRegister, DefaultRegister.DefaultFeedingToolHead);
            int toolNumber = (int)InterpretationData.GetRegisterValueOrDefault(DefaultRegister.FeedingToolNumberRegister, DefaultRegister.DefaultFeedingToolNumber);
            var selectToolFunction = new ToolSetFunction();
            selectToolFunction.SetParent(Block);
            selectToolFunction.ToolHead = new FunctionParameter<int>(Resources.G912_P_ToolHead, toolHead, null);
            selectToolFunction.ToolNumber = new FunctionParameter<int>(Resources.G912_P_ToolNumber, toolNumber, null);
            foreach (var actionBlock in selectToolFunction.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                result.ActionBlocks.Add(actionBlock);
        }

        /// <summary>
        /// Opens the collet, scaling the duration of each OpenColletFunction action by the open
        /// time factor register with the same near-zero guard as closing, and then pauses for the
        /// after-open register time.
        /// </summary>
        private void OpenCollet(InterpretationDataGeneral InterpretationData, InterpreterResult result)
        {
            var openColletFunc = new OpenColletFunction();
            openColletFunc.SetParent(Block);
            openColletFunc.ColletNumber = DefaultParameter.OpenColletHessentialParameter;
            openColletFunc.ColletFlags = DefaultParameter.OpenColletFlagsParameter;
            openColletFunc.ColletOption = DefaultParameter.OpenColletOptionalParameter;
            foreach (var actionBlock in openColletFunc.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
            {
                foreach (var machineAction in actionBlock.MachineActions.Where(_action => _action.Function is OpenColletFunction))
                {
                    double timeFactor = InterpretationData.GetRegisterValueOrDefault(DefaultRegister.OpenColletTimeFactorRegister, DefaultRegister.DefaultTimeFactor);
                    if (Math.Abs(timeFactor) > DefaultRegister.TimeFactorTolerance)
                        machineAction.Duration = machineAction.Duration / timeFactor;
                }
                result.ActionBlocks.Add(actionBlock);
            }

            var pauseFunction = new PauseFunctionIsoC();
            pauseFunction.SetParent(Block);
            pauseFunction.Time.Value = InterpretationData.GetAxisValueFromRegisterOrDefault(Resources.G912_P_RegisterPauseAfterOpen, DefaultRegister.DefaultPause);
            foreach (var actionBlock in pauseFunction.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                result.ActionBlocks.Add(actionBlock);
        }

        /// <summary>
        /// Suspends constant surface speed when it is active. It clears the flag and returns true,
        /// so HandleEndSpindleSpeed later restores CSS instead of setting a plain speed. The out
        /// parameter is null when the channel has no CSS data, and in that case the method returns
        /// false. If a part-feeding spindle speed was given, it is then applied with its sign
        /// choosing M3 or M4.
        /// </summary>
        private bool HandleConstantSurfaceSpeedMode(InterpretationDataGeneral InterpretationData, InterpreterResult result, out ConstantSurfaceSpeedParameter constantSurfaceSpeedParameter)
        {
            var actualChannel = InterpretationData.InterpretationDataChannels[InterpretationData.ActualChannel];
            bool blockConstantSurfaceSpeed = false;
            constantSurfaceSpeedParameter = null;
            if (actualChannel.ActiveFunctions.HasFunctionDataType(typeof(ConstantSurfaceSpeedParameter)))
            {
                constantSurfaceSpeedParameter = actualChannel.GetFunctionData<ConstantSurfaceSpeedParameter>();
                if (constantSurfaceSpeedParameter.IsConstantSurfaceSpeedActive)
                {
                    blockConstantSurfaceSpeed = true;
                    constantSurfaceSpeedParameter.IsConstantSurfaceSpeedActive = false;
                }
            }
            if (PartFeedingSpindleSpeed.HasValue)
            {
                SetSpindleRotationSpeed setSpindleRotationSpeed = null;
                if (_PartFeedingSpindleSpeed >= 0)
                    setSpindleRotationSpeed = new SpindleRotationM3();
                else
                {
                    setSpindleRotationSpeed = new SpindleRotationM4();
                    // The field is overwritten with its absolute value, so a second Interprete
                    // call on the same instance without that parameter would use the positive
                    // speed with clockwise rotation.
                    _PartFeedingSpindleSpeed = Math.Abs(_PartFeedingSpindleSpeed);
                }
                setSpindleRotationSpeed.SetParent(Block);
                setSpindleRotationSpeed.Spindle = InterpretationData.Machine.Channels[InterpretationData.ActualChannel].MainSpindle;
                setSpindleRotationSpeed.RotationSpeed = new FunctionParameter<double>(Resources.G912_P_S, _PartFeedingSpindleSpeed, null);
                foreach (var actionBlock in setSpindleRotationSpeed.Interprete(InterpretationData).SelectMany(_result => _result.ActionBlocks))
                    result.ActionBlocks.Add(actionBlock);
            }
            return blockConstantSurfaceSpeed;
        }

        /// <summary>
        /// Rest variant. It shifts Z by the rest length times the rest-mode step above
        /// FirstRestMode, then runs the common sequence and records the rest position variable. For
        /// example, a rest length of 50 and restMode = FirstRestMode + 2 give a shift of 100 ×
        /// UnitFactor, and restMode = FirstRestMode gives no shift.
        /// </summary>
        private void ProcessPartFeedingWithRest(InterpretationDataGeneral InterpretationData, InterpreterResult result)
        {
            double restLength = InterpretationData.GetRegisterValueOrDefault(DefaultRegister.RestLengthRegister, DefaultRegister.DefaultRestLength);
            int restMode = (int)InterpretationData.GetAxisValueFromRegisterOrDefault(Resources.G912_P_RegisterTypeofRestMode, (int)EnumTypeOfFeedRegisterValue.Disable);
            double shift = restLength * (restMode - DefaultRegister.FirstRestMode);
            AddShifting(InterpretationData, result, shift * UnitFactor);

            ConstantSurfaceSpeedParameter constantSurfaceSpeedParameter;
            bool blockConstantSurfaceSpeed = HandleConstantSurfaceSpeedMode(InterpretationData, result, out constantSurfaceSpeedParameter);
            OpenCollet(InterpretationData, result);
            Process(InterpretationData, result);
            MoveToFeedPosition(InterpretationData, result);
            CloseCollet(InterpretationData, result);
            HandleEndSpindleSpeed(InterpretationData, result, blockConstantSurfaceSpeed, constantSurfaceSpeedParameter);
            UpdateRestAxisVariable(InterpretationData);
        }

        /// <summary>
        /// No-rest variant. It runs the same sequence as the rest path without the initial shift
        /// and records the bar feeder's programmed position instead of a rest position.
        /// </summary>
        private void ProcessPartFeedingWithoutRest(InterpretationDataGeneral InterpretationData, InterpreterResult result)
        {
            ConstantSurfaceSpeedParameter constantSurfaceSpeedParameter;
            bool blockConstantSurfaceSpeed = HandleConstantSurfaceSpeedMode(InterpretationData, result, out constantSurfaceSpeedParameter);
            OpenCollet(InterpretationData, result);
            Process(InterpretationData, result);
            MoveToFeedPosition(InterpretationData, result);
            CloseCollet(InterpretationData, result);
            HandleEndSpindleSpeed(InterpretationData, result, blockConstantSurfaceSpeed, constantSurfaceSpeedParameter);
            UpdateNoRestAxisVariable(InterpretationData);
        }

        /// <summary>
        /// Each code element gets a fresh PartFeeding, so the working fields start at their
        /// defaults and CopyFrom supplies the element's data.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var newFunc = new PartFeeding();
            newFunc.CopyFrom(_FunctionCodeElement);
            return newFunc;
        }

    }
}
