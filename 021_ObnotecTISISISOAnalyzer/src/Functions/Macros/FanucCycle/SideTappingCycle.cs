/*
 * Turns a side tapping cycle call into machine action blocks. It builds simpler functions (rapid
 * moves, feed moves, pauses, spindle stops and spindle direction changes), interprets each one and
 * collects their action blocks into a single result. Interprete first has InitializePositions fix
 * the start X, C and Z positions, from axis registers or axis initial positions and adjusted by
 * the Z/W and C/H parameters. It then has InitCycleMembers copy the hole position and the other
 * parameters into a TappingParameters object kept in the channel's function data. That object is
 * reused while SideTappingCycle calls follow each other on a channel and is replaced whenever
 * another function came in between. The cycle feeds along X in one or more passes, reversing the
 * spindle for each outward move, and ends with a rapid return to the saved start positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    /// <summary>
    /// <b><i>ISOAnalyzerDiameterTappingCycleFunctionDescription</i></b>
    /// </summary>
    [Function(Name = "ISOAnalyzerDiameterTappingCycleFunctionName",ShortName = "ISOAnalyzerDiameterTappingCycleFunctionShortName", Description = "ISOAnalyzerDiameterTappingCycleFunctionDescription")]
    public partial class SideTappingCycle : SimpleFunction
    {
        #region Private Members
        /// <summary>
        /// Start X position of the cycle. It comes from the X register or the axis initial
        /// position, doubled on a diameter axis. InitCycleMembers uses it to turn an absolute X
        /// hole position into a relative depth, and it is the X target of the final rapid return.
        /// </summary>
        double mPositionX;
        /// <summary>
        /// Start C position: the C register value, or 0.0 when there is no register, then replaced
        /// by the C parameter and offset by H.
        /// </summary>
        double mPositionC;
        /// <summary>
        /// Start Z position: the Z register or axis initial position, then replaced by Z or offset
        /// by W, both scaled by InversingFactor. It is the Z target of the optional first rapid
        /// move and of the final rapid return.
        /// </summary>
        double mPositionZ;
        /// <summary>
        /// Backing field for InversingFactor.
        /// </summary>
        int mInversingFactor;
        #endregion

        #region Constructors

        /// <summary>
        /// Gives every parameter property an object and sets InversingFactor to 1, so Z and W
        /// values pass through unchanged unless a caller changes the factor.
        /// </summary>
        public SideTappingCycle()
        {
            StartedZPosition = new FunctionParameter<double>("ISOAnalyzerFrontTappingCycleStartedPositionZName");
            StartedWPosition = new FunctionParameter<double>("ISOAnalyzerFrontTappingCycleStartedPositionWName");
            StartedCPosition = new FunctionParameter<double>("ISOAnalyzerFrontDrillingCycleStartedPositionCName");
            StartedHPosition = new FunctionParameter<double>("ISOAnalyzerFrontDrillingCycleStartedPositionHName");
            HolePositionX = new FunctionParameter<double>("ISOAnalyzerMachiningPositionXName");
            HolePositionU = new FunctionParameter<double>("ISOAnalyzerMachiningPositionUName");
            Feed = new FunctionParameter<double>("ISOAnalyzerMoveFunctionFeedName");
            PositionXAxisTapping = new FunctionParameter<double>("ISOAnalyzerFrontTappingCyclePositionZAxisName");
            EndTappingDwell = new FunctionParameter<int>("ISOAnalyzerFrontTappingCycleEndTappingDwellName");
            DepthEachPass = new FunctionParameter<int>("ISOAnalyzerFrontTappingCycleDepthEachPassName");
            RepetitionNumber = new FunctionParameter<int>("ISOAnalyzerFrontDrillingCycleRepetitionNumberName");
            // These start values are overwritten by InitializePositions on every call to
            // Interprete.
            mPositionC = 0.0;
            mPositionX = 0.0;
            mPositionZ = 0.0;
            InversingFactor = 1;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Multiplier applied to the Z and W parameter values in InitializePositions. For example,
        /// with -1 a Z of 20 gives a start Z of -20. It does not touch C, H, X or U.
        /// </summary>
        public int InversingFactor
        {
            get { return mInversingFactor; }
            set { mInversingFactor = value; }
        }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontDrillingCycleStartedPositionDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "Z", Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription", IsOptional = true, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> StartedZPosition { get; set; }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontDrillingCycleStartedPositionDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "W", Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription", IsOptional = true, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> StartedWPosition { get; set; }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontDrillingCycleStartedPositionDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "C", Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription", IsOptional = true, UnitType = EnumUnitType.Angle)]
        public FunctionParameter<double> StartedCPosition { get; set; }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontDrillingCycleStartedPositionDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "H", Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription", IsOptional = true, UnitType = EnumUnitType.Angle)]
        public FunctionParameter<double> StartedHPosition { get; set; }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontDrillingCycleHolePositionZDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "X", Description = "ISOAnalyzerFrontDrillingCycleHolePositionZDescription", UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> HolePositionX { get; set; }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontDrillingCycleHolePositionZDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "U", Description = "ISOAnalyzerFrontDrillingCycleHolePositionZDescription", UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> HolePositionU { get; set; }

        /// <summary>
        /// Feed used for every inward and outward feed move. Unlike most parameters here it is not
        /// optional, and the cycle only runs when the stored feed is above zero.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerMoveFunctionFeedName", UnitType = EnumUnitType.Feed)]
        public FunctionParameter<double> Feed { get; set; }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontTappingCyclePositionZAxisDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerFrontTappingCyclePositionZAxisName", Description = "ISOAnalyzerFrontTappingCyclePositionZAxisDescription", IsOptional = true, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> PositionXAxisTapping { get; set; }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontTappingCycleEndTappingDwellDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerFrontTappingCycleEndTappingDwellName", Description = "ISOAnalyzerFrontTappingCycleEndTappingDwellDescription", IsOptional = true, UnitType = EnumUnitType.Time)]
        public FunctionParameter<int> EndTappingDwell { get; set; }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontTappingCycleDepthEachPassDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerFrontTappingCycleDepthEachPassName", Description = "ISOAnalyzerFrontTappingCycleDepthEachPassDescription", IsOptional = true, UnitType = EnumUnitType.None)]
        public FunctionParameter<int> DepthEachPass { get; set; }

        /// <summary>
        /// <b><i>ISOAnalyzerFrontDrillingCycleRepetitionNumberDescription</i></b>
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerFrontDrillingCycleRepetitionNumberName", Description = "ISOAnalyzerFrontDrillingCycleRepetitionNumberDescription", IsOptional = true)]
        public FunctionParameter<int> RepetitionNumber { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Fills one InterpreterResult with the whole cycle. Each helper function is interpreted
        /// against the same interpretation data, but only its action blocks are copied into this
        /// result; nothing else in the helper results is carried over. Axis-pair conflicts are
        /// thrown, while an invalid depth or feed is recorded in the result's Exceptions.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(
            InterpretationDataGeneral _InterpretationData)
        {
            // Picks the channel whose key equals CurrentChannelIndex. That channel supplies
            // LastFunction, FunctionData and CurrentSpindle for the rest of the method.
            var currentChannel = _InterpretationData.Channels.FirstOrDefault(channel => channel.Key == _InterpretationData.CurrentChannelIndex).Value;
            var result = new List<InterpreterResult>();
            var operationResult = new InterpreterResult();
            result.Add(operationResult);
            operationResult.Function = this;
            operationResult.InitialState = _InterpretationData.CurrentState;
            // A fresh TappingParameters is stored only when the channel's previous function was
            // not this cycle. Consecutive SideTappingCycle blocks share one object, so a parameter
            // left out of a later block keeps the value from the earlier one.
            if (!(currentChannel.LastFunction is SideTappingCycle))
            {
                if (!currentChannel.FunctionData.ContainsKey(typeof(TappingParameters)))
                {
                    currentChannel.FunctionData.Add(typeof(TappingParameters), new TappingParameters());
                }
                else
                {
                    currentChannel.FunctionData[typeof(TappingParameters)] = new TappingParameters();
                }
            }

            // Scale that turns the integer DepthEachPass into a length. In millimeters 250000 /
            // 100000 gives 2.5 per pass; otherwise 2500000 / 1000000 gives the same 2.5.
            var paramDoubleToIntValue = 1000000.0;
            if (_InterpretationData.MachineParameters.MeasurementSystem == EnumMeasurementSystem.Millimeter)
            {
                paramDoubleToIntValue = 100000.0;
            }

            var data = currentChannel.GetFunctionData<TappingParameters>();
            // The order matters: InitCycleMembers subtracts the mPositionX value that
            // InitializePositions has just set.
            InitializePositions(_InterpretationData, operationResult);
            InitCycleMembers(data, _InterpretationData, operationResult);
            // Because && binds tighter than ||, this throws when any pair is given together: C
            // with H, Z with W, or X with U. The exception runs after the positions and the shared
            // TappingParameters have already been updated, and it leaves LastFunction and
            // FinalState unset.
            if (StartedCPosition != null && StartedHPosition != null ||
                (StartedZPosition != null && StartedWPosition != null || HolePositionX != null && HolePositionU != null))
            {
                var exception = new InterpreterException("ISOAnalyzerSideTappingExceptionAxisNotDefined", null);
                exception.CodeElement = CodeElement;
                throw exception;
            }

            // The cycle runs only for a negative relative depth and a positive feed. A depth of
            // zero, for example a hole X equal to the start X, goes to the else branch, which adds
            // an exception and emits no motion.
            if (data.TappingFunctionPositionZ < 0 && data.TappingFunctionFeed > 0)
            {
                // The first rapid move, to the start Z and C, is emitted only when at least one of
                // the Z, W, C or H parameters was given. It carries no X argument.
                if (StartedZPosition != null || StartedWPosition != null || StartedCPosition != null || StartedHPosition != null)
                {
                    var moveArg = new RapidMoveFunction();
                    moveArg.CodeElement = CodeElement;
                    moveArg.FunctionArguments.Add("ISOAnalyzerFrontTappingCycleStartedPositionZName",
                        CreateFunctionParameterConstant("ISOAnalyzerFrontTappingCycleStartedPositionZName", mPositionZ, null));
                    moveArg.FunctionArguments.Add("ISOAnalyzerFrontDrillingCycleStartedPositionCName",
                        CreateFunctionParameterConstant("ISOAnalyzerFrontDrillingCycleStartedPositionCName", mPositionC, null));
                    var startAction = moveArg.Interprete(_InterpretationData).SelectMany(moveResult => moveResult.ActionBlocks);
                    foreach (var action in startAction)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }
                }

                // When a non-zero DepthR is stored, a rapid move passes it unchanged as the X
                // argument before any feed move.
                if (Math.Abs(data.TappingFunctionDepthR) > 0)
                {
                    var functionRapid = new RapidMoveFunction();
                    functionRapid.CodeElement = CodeElement;
                    functionRapid.FunctionArguments.Add("ISOAnalyzerMachiningPositionXName",
                        CreateFunctionParameterConstant("ISOAnalyzerMachiningPositionXName", data.TappingFunctionDepthR, null));
                    var rapidActions = functionRapid.Interprete(_InterpretationData).SelectMany(rapidResult => rapidResult.ActionBlocks);
                    foreach (var action in rapidActions)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }
                }

                // The spindle speed is read once here, and every spindle reversal below commands
                // this same speed.
                var spindleRotationSpeed = _InterpretationData.Spindles[currentChannel.CurrentSpindle].RotationSpeed;
                var j = 1;
                // The branch condition requires a negative depth, so direction is -1 here. The
                // inward moves get -j*depthEachPass and the outward moves +j*depthEachPass.
                var direction = Math.Sign(data.TappingFunctionPositionZ);
                double depthEachPass;
                int step;
                // Example: depth -10, millimeters, DepthEachPass 300000 gives 3.0 per pass and
                // step = (int)3.33 = 3. A per-pass depth larger than the full depth gives step 0,
                // so the loop is skipped and the remainder block does the whole depth. A
                // DepthEachPass of 0 gives a single pass of the full depth.
                if (data.TappingFunctionDepthEachPass != 0)
                {
                    depthEachPass = data.TappingFunctionDepthEachPass / paramDoubleToIntValue;
                    step = (int)(Math.Abs(data.TappingFunctionPositionZ) / depthEachPass);
                }
                else
                {
                    depthEachPass = Math.Abs(data.TappingFunctionPositionZ);
                    step = 1;
                }

                // Each iteration feeds in, optionally dwells, stops the spindle, starts it
                // counterclockwise, feeds out by the same magnitude, optionally dwells, stops the
                // spindle again and restarts it clockwise. With the example above the X values are
                // -3/+3, -6/+6 and -9/+9.
                while (j <= step)
                {
                    var functionMove = new NormalLinearMove();
                    functionMove.CodeElement = CodeElement;
                    functionMove.Feed = CreateFunctionParameterConstant("ISOAnalyzerMoveFunctionFeedName", data.TappingFunctionFeed, null);
                    functionMove.FunctionArguments.Add("ISOAnalyzerMachiningPositionXName",
                        CreateFunctionParameterConstant("ISOAnalyzerMachiningPositionXName", direction * j * depthEachPass, null));
                    var functionResult = functionMove.Interprete(_InterpretationData);
                    var actions = functionResult.SelectMany(moveResult => moveResult.ActionBlocks);
                    foreach (var action in actions)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    // The dwell inside the loop happens only when there is exactly one pass; with
                    // several passes only the remainder block dwells. The dwell value is divided
                    // by 1000, so 500 becomes a Duration of 0.5.
                    if (data.TappingFunctionEndTappingDwell > 0 && step == 1)
                    {
                        var functionPause = new PauseFunctionIsoC();
                        functionPause.CodeElement = CodeElement;
                        functionPause.Duration = CreateFunctionParameterConstant("ISOAnalyzerFrontTappingCycleEndTappingDwellName",
                            data.TappingFunctionEndTappingDwell / 1000.0, null);
                        var functionPauseResult = functionPause.Interprete(_InterpretationData);
                        var actionsPause = functionPauseResult.SelectMany(pauseResult => pauseResult.ActionBlocks);
                        foreach (var action in actionsPause)
                        {
                            operationResult.ActionBlocks.Add(action);
                        }
                    }

                    // The spindle is stopped before its direction is reversed, so the outward move
                    // runs with the spindle turning counterclockwise at the speed read before the
                    // loop.
                    var functionStopSpindle = new StopSpindle();
                    functionStopSpindle.CodeElement = CodeElement;
                    functionStopSpindle.SpindleNumber = currentChannel.CurrentSpindle.SpindleNumber;
                    var functionStopSpindleResult = functionStopSpindle.Interprete(_InterpretationData);
                    var actionsStopSpindle = functionStopSpindleResult.SelectMany(stopResult => stopResult.ActionBlocks);
                    foreach (var action in actionsStopSpindle)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    var functionSetSpindleCounterClockWise = new SetSpindleRotationSpeedCounterClockWise();
                    functionSetSpindleCounterClockWise.CodeElement = CodeElement;
                    functionSetSpindleCounterClockWise.SpindleNumber = currentChannel.CurrentSpindle.SpindleNumber;
                    functionSetSpindleCounterClockWise.RotationSpeed =
                        CreateFunctionParameterConstant("ISOAnalyzerSpindleRotationSpeedName", spindleRotationSpeed, null);
                    var functionSetSpindleCounterClockWiseResult =
                        functionSetSpindleCounterClockWise.Interprete(_InterpretationData);
                    var actionsSetSpindleCounterClockWiseResult =
                        functionSetSpindleCounterClockWiseResult.SelectMany(spindleResult => spindleResult.ActionBlocks);
                    foreach (var action in actionsSetSpindleCounterClockWiseResult)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    // The outward move uses the same magnitude as this pass's inward move, with
                    // the opposite sign.
                    var functionMove2 = new NormalLinearMove();
                    functionMove2.CodeElement = CodeElement;
                    functionMove2.Feed = CreateFunctionParameterConstant("ISOAnalyzerMoveFunctionFeedName", data.TappingFunctionFeed, null);
                    functionMove2.FunctionArguments.Add("ISOAnalyzerMachiningPositionXName",
                        CreateFunctionParameterConstant("ISOAnalyzerMachiningPositionXName", -1 * direction * j * depthEachPass, null));
                    var functionResult2 = functionMove2.Interprete(_InterpretationData);
                    var actions2 = functionResult2.SelectMany(moveResult => moveResult.ActionBlocks);
                    foreach (var action in actions2)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    if (data.TappingFunctionEndTappingDwell > 0 && step == 1)
                    {
                        var functionPause = new PauseFunctionIsoC();
                        functionPause.CodeElement = CodeElement;
                        functionPause.Duration = CreateFunctionParameterConstant("ISOAnalyzerFrontTappingCycleEndTappingDwellName",
                            data.TappingFunctionEndTappingDwell / 1000.0, null);
                        var functionPause2Result = functionPause.Interprete(_InterpretationData);
                        var actionsPause2 = functionPause2Result.SelectMany(pauseResult => pauseResult.ActionBlocks);
                        foreach (var action in actionsPause2)
                        {
                            operationResult.ActionBlocks.Add(action);
                        }
                    }

                    // The spindle is stopped and set back to clockwise, so the next pass, or the
                    // remainder block, starts with the original rotation.
                    var functionStopSpindle2 = new StopSpindle();
                    functionStopSpindle2.CodeElement = CodeElement;
                    functionStopSpindle2.SpindleNumber = currentChannel.CurrentSpindle.SpindleNumber;
                    var functionStopSpindle2Result = functionStopSpindle2.Interprete(_InterpretationData);
                    var actionsStopSpindle2 = functionStopSpindle2Result.SelectMany(stopResult => stopResult.ActionBlocks);
                    foreach (var action in actionsStopSpindle2)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    var functionSetSpindleRotationSpeedClockWise = new SetSpindleRotationSpeedClockWise();
                    functionSetSpindleRotationSpeedClockWise.CodeElement = CodeElement;
                    functionSetSpindleRotationSpeedClockWise.SpindleNumber = currentChannel.CurrentSpindle.SpindleNumber;
                    functionSetSpindleRotationSpeedClockWise.RotationSpeed =
                        CreateFunctionParameterConstant("ISOAnalyzerSpindleRotationSpeedName", spindleRotationSpeed, null);
                    var functionSetSpindleRotationSpeedClockWiseResult =
                        functionSetSpindleRotationSpeedClockWise.Interprete(_InterpretationData);
                    var actionsSetSpindleRotationSpeedClockWiseResult =
                        functionSetSpindleRotationSpeedClockWiseResult.SelectMany(spindleResult => spindleResult.ActionBlocks);
                    foreach (var action in actionsSetSpindleRotationSpeedClockWiseResult)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    j = j + 1;
                }

                // Runs when the whole passes fell short of the full depth. In the example 3 * 3 =
                // 9 < 10, so this block feeds to -10 and back by +10, using the full depth and not
                // just the missing 1. With DepthEachPass 0, step * depthEachPass equals the full
                // depth, so the block is skipped.
                if (step * depthEachPass < Math.Abs(data.TappingFunctionPositionZ))
                {
                    var functionMove = new NormalLinearMove();
                    functionMove.CodeElement = CodeElement;
                    functionMove.Feed = CreateFunctionParameterConstant("ISOAnalyzerMoveFunctionFeedName", data.TappingFunctionFeed, null);
                    functionMove.FunctionArguments.Add("ISOAnalyzerMachiningPositionXName",
                        CreateFunctionParameterConstant("ISOAnalyzerMachiningPositionXName", data.TappingFunctionPositionZ, null));
                    var functionResult = functionMove.Interprete(_InterpretationData);
                    var x = functionResult.SelectMany(moveResult => moveResult.ActionBlocks);
                    foreach (var action in x)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    // Here the dwell applies whenever it is above zero, regardless of how many
                    // passes ran.
                    if (data.TappingFunctionEndTappingDwell > 0)
                    {
                        var functionPause = new PauseFunctionIsoC();
                        functionPause.CodeElement = CodeElement;
                        functionPause.Duration = CreateFunctionParameterConstant("ISOAnalyzerFrontTappingCycleEndTappingDwellName",
                            data.TappingFunctionEndTappingDwell / 1000.0, null);
                        var functionPauseResult = functionPause.Interprete(_InterpretationData);
                        var actionsPause = functionPauseResult.SelectMany(pauseResult => pauseResult.ActionBlocks);
                        foreach (var action in actionsPause)
                        {
                            operationResult.ActionBlocks.Add(action);
                        }
                    }

                    var functionStopSpindle = new StopSpindle();
                    functionStopSpindle.CodeElement = CodeElement;
                    functionStopSpindle.SpindleNumber = currentChannel.CurrentSpindle.SpindleNumber;
                    var functionStopSpindleResult = functionStopSpindle.Interprete(_InterpretationData);
                    var actionsStopSpindle = functionStopSpindleResult.SelectMany(stopResult => stopResult.ActionBlocks);
                    foreach (var action in actionsStopSpindle)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    var functionSetSpindleCounterClockWise = new SetSpindleRotationSpeedCounterClockWise();
                    functionSetSpindleCounterClockWise.CodeElement = CodeElement;
                    functionSetSpindleCounterClockWise.SpindleNumber = currentChannel.CurrentSpindle.SpindleNumber;
                    functionSetSpindleCounterClockWise.RotationSpeed =
                        CreateFunctionParameterConstant("ISOAnalyzerSpindleRotationSpeedName", spindleRotationSpeed, null);
                    var functionSetSpindleCounterClockWiseResult =
                        functionSetSpindleCounterClockWise.Interprete(_InterpretationData);
                    var actionsSetSpindleCounterClockWiseResult =
                        functionSetSpindleCounterClockWiseResult.SelectMany(spindleResult => spindleResult.ActionBlocks);
                    foreach (var action in actionsSetSpindleCounterClockWiseResult)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    // The outward move is the negated full depth, which is +10 in the example.
                    var functionMove2 = new NormalLinearMove();
                    functionMove2.CodeElement = CodeElement;
                    functionMove2.Feed = CreateFunctionParameterConstant("ISOAnalyzerMoveFunctionFeedName", data.TappingFunctionFeed, null);
                    functionMove2.FunctionArguments.Add("ISOAnalyzerMachiningPositionXName",
                        CreateFunctionParameterConstant("ISOAnalyzerMachiningPositionXName", -1.0 * data.TappingFunctionPositionZ, null));
                    var functionMove2Result = functionMove2.Interprete(_InterpretationData);
                    var actions2 = functionMove2Result.SelectMany(moveResult => moveResult.ActionBlocks);
                    foreach (var action in actions2)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    if (data.TappingFunctionEndTappingDwell > 0)
                    {
                        var functionPause = new PauseFunctionIsoC();
                        functionPause.CodeElement = CodeElement;
                        functionPause.Duration = CreateFunctionParameterConstant("ISOAnalyzerFrontTappingCycleEndTappingDwellName",
                            data.TappingFunctionEndTappingDwell / 1000.0, null);
                        var functionPauseResult = functionPause.Interprete(_InterpretationData);
                        var actionsPause = functionPauseResult.SelectMany(pauseResult => pauseResult.ActionBlocks);
                        foreach (var action in actionsPause)
                        {
                            operationResult.ActionBlocks.Add(action);
                        }
                    }

                    var functionStopSpindle2 = new StopSpindle();
                    functionStopSpindle2.CodeElement = CodeElement;
                    functionStopSpindle2.SpindleNumber = currentChannel.CurrentSpindle.SpindleNumber;
                    var functionStopSpindle2Result = functionStopSpindle2.Interprete(_InterpretationData);
                    var actionsStopSpindle2 = functionStopSpindle2Result.SelectMany(stopResult => stopResult.ActionBlocks);
                    foreach (var action in actionsStopSpindle2)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }

                    // Clockwise rotation is restored at the read speed before the final return.
                    var functionSetSpindleRotationSpeedClockWise = new SetSpindleRotationSpeedClockWise();
                    functionSetSpindleRotationSpeedClockWise.CodeElement = CodeElement;
                    functionSetSpindleRotationSpeedClockWise.SpindleNumber = currentChannel.CurrentSpindle.SpindleNumber;
                    functionSetSpindleRotationSpeedClockWise.RotationSpeed =
                        CreateFunctionParameterConstant("ISOAnalyzerSpindleRotationSpeedName", spindleRotationSpeed, null);
                    var functionSetSpindleRotationSpeedClockWiseResult =
                        functionSetSpindleRotationSpeedClockWise.Interprete(_InterpretationData);
                    var actionsSetSpindleRotationSpeedClockWiseResult =
                        functionSetSpindleRotationSpeedClockWiseResult.SelectMany(spindleResult => spindleResult.ActionBlocks);
                    foreach (var action in actionsSetSpindleRotationSpeedClockWiseResult)
                    {
                        operationResult.ActionBlocks.Add(action);
                    }
                }

                // The final rapid move sends X, C and Z back to the start positions from
                // InitializePositions, including any Z/W/C/H adjustments. It is emitted even when
                // the first rapid move was skipped.
                var functionMove4 = new RapidMoveFunction();
                functionMove4.CodeElement = CodeElement;
                functionMove4.FunctionArguments.Add("ISOAnalyzerMachiningPositionXName",
                    CreateFunctionParameterConstant("ISOAnalyzerMachiningPositionXName", mPositionX, null));
                functionMove4.FunctionArguments.Add("ISOAnalyzerFrontDrillingCycleStartedPositionCName",
                    CreateFunctionParameterConstant("ISOAnalyzerFrontDrillingCycleStartedPositionCName", mPositionC, null));
                functionMove4.FunctionArguments.Add("ISOAnalyzerFrontTappingCycleStartedPositionZName",
                    CreateFunctionParameterConstant("ISOAnalyzerFrontTappingCycleStartedPositionZName", mPositionZ, null));
                var functionResult4 = functionMove4.Interprete(_InterpretationData);
                var actions4 = functionResult4.SelectMany(moveResult => moveResult.ActionBlocks);
                foreach (var action in actions4)
                {
                    operationResult.ActionBlocks.Add(action);
                }
            }
            else
            {
                // An invalid depth or feed is not thrown: the exception is collected in the
                // result, and the method still records LastFunction and FinalState below.
                var exception = new InterpreterException("ISOAnalyzerTappingFanucCycleExceptionStateError", null);
                exception.CodeElement = CodeElement;
                operationResult.Exceptions.Add(exception);
            }

            // Recording this function lets the next call see a consecutive SideTappingCycle and
            // keep the shared TappingParameters.
            currentChannel.LastFunction = this;
            operationResult.FinalState = _InterpretationData.CurrentState;

            return result;
        }

        /// <summary>
        /// Sets mPositionZ, mPositionC and mPositionX from the current channel's axis registers,
        /// falling back to the axes' initial positions. The Z/W and C/H parameters then override or
        /// offset the Z and C values.
        /// </summary>
        private void InitializePositions(InterpretationDataGeneral _InterpretationData, InterpreterResult _result)
        {
            var currentEntity = _InterpretationData.Channels.FirstOrDefault(channel => channel.Key == _InterpretationData.CurrentChannelIndex).Value;
            // Scale for the axes' InitialPosition values. In metric units an InitialPosition of
            // 50000000 gives 50.0, or 100.0 on a diameter axis. Note that this method tests for
            // Inch, while Interprete tests for Millimeter.
            var multiplyFactor = 1000000.0;
            if (_InterpretationData.MachineParameters.MeasurementSystem == EnumMeasurementSystem.Inch)
            {
                multiplyFactor = 10000000.0;
            }

            // When a register exists, its value is used directly and doubled on a diameter axis.
            // Only when it is missing does the scaled InitialPosition apply.
            var register = _InterpretationData.GetAxisRegister(_InterpretationData.CurrentChannelIndex, EnumAxisDirection.Z);
            var axis = currentEntity.GetAxis(EnumAxisDirection.Z);
            if (register != null)
            {
                mPositionZ = axis.Item2.IsDiameter ? register.Position.Value * 2.0 : register.Position.Value;
            }
            else
            {
                mPositionZ = axis.Item2.IsDiameter ? axis.Item2.InitialPosition * 2.0 / multiplyFactor : axis.Item2.InitialPosition / multiplyFactor;
            }

            // Unlike Z and X, a missing C register gives 0.0 instead of the axis initial position.
            register = _InterpretationData.GetAxisRegister(_InterpretationData.CurrentChannelIndex, EnumAxisDirection.C);
            axis = currentEntity.GetAxis(EnumAxisDirection.C);
            if (register != null)
            {
                mPositionC = axis.Item2.IsDiameter ? register.Position.Value * 2.0 : register.Position.Value;
            }
            else
            {
                mPositionC = 0.0;
            }

            register = _InterpretationData.GetAxisRegister(_InterpretationData.CurrentChannelIndex, EnumAxisDirection.X);
            axis = currentEntity.GetAxis(EnumAxisDirection.X);
            if (register != null)
            {
                mPositionX = axis.Item2.IsDiameter ? register.Position.Value * 2.0 : register.Position.Value;
            }
            else
            {
                mPositionX = axis.Item2.IsDiameter ? axis.Item2.InitialPosition * 2.0 / multiplyFactor : axis.Item2.InitialPosition / multiplyFactor;
            }

            // Z replaces the register-based start Z outright after scaling by InversingFactor.
            if (StartedZPosition != null)
            {
                mPositionZ = GetFunctionParameterValue<double>(StartedZPosition, _InterpretationData, _result) * InversingFactor;
            }

            // W is applied after Z, so it offsets whatever start Z is current at this point.
            if (StartedWPosition != null)
            {
                // W is added to the current Z value. W is also scaled by InversingFactor.
                mPositionZ += GetFunctionParameterValue<double>(StartedWPosition, _InterpretationData, _result) * InversingFactor;
            }

            // C replaces the start angle; neither C nor H is scaled by InversingFactor.
            if (StartedCPosition != null)
            {
                mPositionC = GetFunctionParameterValue<double>(StartedCPosition, _InterpretationData, _result);
            }

            // H is added to the current angle, for example a C register of 90 with H 45 gives 135.
            if (StartedHPosition != null)
            {
                mPositionC += GetFunctionParameterValue<double>(StartedHPosition, _InterpretationData, _result);
            }
        }

        /// <summary>
        /// Copies each supplied parameter into the shared TappingParameters. A parameter that is
        /// absent leaves the stored value as it is, either the default of a fresh object or the
        /// value from the previous consecutive call.
        /// </summary>
        private void InitCycleMembers(TappingParameters _TappingParameters, InterpretationDataGeneral _InterpretationData, InterpreterResult _result)
        {
            if (HolePositionX != null)
            {
                // X is made relative to the start X. For example, a start X of 50 and X 40 give
                // -10, which passes the negative-depth check; X 60 gives +10, which does not.
                _TappingParameters.TappingFunctionPositionZ = GetFunctionParameterValue<double>(HolePositionX, _InterpretationData, _result) - mPositionX;
            }
            else if (HolePositionU != null)
            {
                // U is stored unchanged as the relative depth; X takes precedence when both are
                // present.
                _TappingParameters.TappingFunctionPositionZ = GetFunctionParameterValue<double>(HolePositionU, _InterpretationData, _result);
            }

            if (Feed != null)
            {
                _TappingParameters.TappingFunctionFeed = GetFunctionParameterValue<double>(Feed, _InterpretationData, _result);
            }

            if (EndTappingDwell != null)
            {
                _TappingParameters.TappingFunctionEndTappingDwell = GetFunctionParameterValue<int>(EndTappingDwell, _InterpretationData, _result);
            }

            if (DepthEachPass != null)
            {
                // DepthEachPass is stored as the raw integer; Interprete scales it by the
                // measurement-system factor.
                _TappingParameters.TappingFunctionDepthEachPass = GetFunctionParameterValue<int>(DepthEachPass, _InterpretationData, _result);
            }

            if (PositionXAxisTapping != null)
            {
                // Stored as DepthR, which Interprete passes as the X of a rapid move when it is
                // non-zero.
                _TappingParameters.TappingFunctionDepthR = GetFunctionParameterValue<double>(PositionXAxisTapping, _InterpretationData, _result);
            }

            if (RepetitionNumber != null)
            {
                _TappingParameters.TappingFunctionRepetitionNumber = GetFunctionParameterValue<int>(RepetitionNumber, _InterpretationData, _result);
            }
        }

        /// <summary>
        /// Factory that returns a new SideTappingCycle initialized with the given code element, so
        /// each call site gets its own position fields and parameter objects.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var function = new SideTappingCycle();
            function.Initialize(_FunctionCodeElement);
            return function;
        }

        #endregion
    }
}
