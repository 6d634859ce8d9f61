/*
 * Turns a front tapping cycle block into a flat list of machine actions. It builds other
 * interpreter functions (rapid moves, feed moves, pauses, spindle stops and spindle direction
 * changes) and collects the actions each one produces under a single parent result. Interprete
 * resolves the channel data and resets the per-channel TappingParameters unless the previous code
 * element was also this cycle. It rejects blocks that give both members of a paired parameter,
 * then calls ComputeSpindleDataAndChangeDirectionValue and CalculateFunctionParameters, in that
 * order, to fill the instance fields and the shared TappingParameters. If depth and feed pass
 * their limits it emits the approach, the tapping passes and a rapid return; otherwise it records
 * an exception on the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Singletons;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    [FunctionAttribute(ShortName = "ISOAnalyzerFrontTappingCycleFunctionShortName"
     , Description = "ISOAnalyzerFrontTappingCycleFunctionDescription"
     , Name = "ISOAnalyzerFrontTappingCycleFunctionName")]
    public partial class FrontTappingCycle : SimpleFunction
    {
        #region Fields
        /// <summary>
        /// Position for the axis keyed like StartedXPosition. It is read from an axis register
        /// (scaled when that axis is a diameter axis), or replaced by StartedXPosition, or offset
        /// by StartedUPosition. The approach move and the final return move both drive to this
        /// value.
        /// </summary>
        private double _XaxisRotationDirection;
        /// <summary>
        /// Position for the axis keyed like StartedCPosition. It comes from a register, or from an
        /// embedded default when that register is missing, and can then be replaced by
        /// StartedCPosition or offset by StartedHPosition. The approach and return rapid moves use
        /// it as their target.
        /// </summary>
        private double _ZaxisRotationDirection;
        /// <summary>
        /// Position read from a third register. CalculateFunctionParameters subtracts it from
        /// HolePositionZ to get HoleDepth, and the return rapid move uses it as the target on the
        /// axis keyed like HolePositionW.
        /// </summary>
        private double _WaxisRotationDirection;
        /// <summary>
        /// Multiplies the feed-in targets of every pass and of the final full-depth pass. The
        /// retract targets are computed without it.
        /// </summary>
        private int _InversingFactor;
        #endregion Fields

        /// <summary>
        /// Each parameter gets its resource name. The fields are seeded from embedded data, so
        /// _XaxisRotationDirection and _WaxisRotationDirection keep these values when their axis
        /// register turns out to be null.
        /// </summary>
        public FrontTappingCycle()
        {
            this.StartedXPosition = new FunctionParameter<double>(StringResources.ReadString(2879));
            this.StartedUPosition = new FunctionParameter<double>(StringResources.ReadString(8329));
            this.StartedCPosition = new FunctionParameter<double>(StringResources.ReadString(2876));
            this.StartedHPosition = new FunctionParameter<double>(StringResources.ReadString(9074));
            this.HolePositionZ = new FunctionParameter<double>(StringResources.ReadString(8335));
            this.HolePositionW = new FunctionParameter<double>(StringResources.ReadString(3165));

            this.PositionZAxisTapping = new FunctionParameter<double>(StringResources.ReadString(9101));

            this.Feed = new FunctionParameter<double>(StringResources.ReadString(8338));

            this.EndTappingDwell = new FunctionParameter<int>(StringResources.ReadString(9614));

            this.DepthEachPass = new FunctionParameter<int>(StringResources.ReadString(9098));

            this.RepetitionNumber = new FunctionParameter<int>(StringResources.ReadString(9083));

            _ZaxisRotationDirection = EmbeddedDataReader.ReadDouble(124960);
            _XaxisRotationDirection = EmbeddedDataReader.ReadDouble(124968);
            _WaxisRotationDirection = EmbeddedDataReader.ReadDouble(124976);
            _InversingFactor = EmbeddedDataReader.ReadInt32(124984);
        }

        #region Properties

        /// <summary>
        /// Exposes _InversingFactor for reading and writing. A value set here applies to every
        /// feed-in target that Interprete builds afterwards.
        /// </summary>
        public int InversingFactor
        {
            get
            {
                return _InversingFactor;
            }
            set
            {
                _InversingFactor = value;
            }
        }

        /// <summary>
        /// Optional start position. It replaces the captured position in _XaxisRotationDirection,
        /// and giving it together with StartedUPosition makes Interprete throw.
        /// </summary>
        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription"
            , IsOptional = true
            , UnitType = EnumUnitType.Length
            , Name = "X")]
        public FunctionParameter<double> StartedXPosition { get; set; }

        /// <summary>
        /// Optional offset that is added to the captured position instead of replacing it. For
        /// example, a captured 40 with U = -5 gives an approach target of 35.
        /// </summary>
        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription"
            , IsOptional = true
            , UnitType = EnumUnitType.Length
            , Name = "U")]
        public FunctionParameter<double> StartedUPosition { get; set; }

        /// <summary>
        /// Optional start value that replaces _ZaxisRotationDirection. It may not be combined with
        /// StartedHPosition.
        /// </summary>
        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription"
            , IsOptional = true
            , UnitType = EnumUnitType.Angle
            , Name = "C")]
        public FunctionParameter<double> StartedCPosition { get; set; }

        /// <summary>
        /// Optional offset that is added to _ZaxisRotationDirection rather than replacing it.
        /// </summary>
        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription"
            , IsOptional = true
            , UnitType = EnumUnitType.Angle
            , Name = "H")]
        public FunctionParameter<double> StartedHPosition { get; set; }

        /// <summary>
        /// Hole end given relative to the register position. HoleDepth becomes this value minus
        /// _WaxisRotationDirection, so Z = -20 with a captured 5 gives -25.
        /// </summary>
        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontDrillingCycleHolePositionZDescription"
            , UnitType = EnumUnitType.Length
            , Name = "Z")]
        public FunctionParameter<double> HolePositionZ { get; set; }

        /// <summary>
        /// Hole end taken directly as HoleDepth, so W = -20 gives -20. Giving it together with
        /// HolePositionZ makes Interprete throw.
        /// </summary>
        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontDrillingCycleHolePositionZDescription"
            , UnitType = EnumUnitType.Length
            , Name = "W")]
        public FunctionParameter<double> HolePositionW { get; set; }

        /// <summary>
        /// When the absolute value of this parameter exceeds an embedded threshold, a rapid move on
        /// the axis keyed like HolePositionZ goes to it before tapping starts.
        /// </summary>
        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontTappingCyclePositionZAxisDescription"
            , IsOptional = true
            , UnitType = EnumUnitType.Length
            , Name = "ISOAnalyzerFrontTappingCyclePositionZAxisName")]
        public FunctionParameter<double> PositionZAxisTapping { get; set; }

        /// <summary>
        /// Feed rate for every feed-in and retract move. It must exceed an embedded minimum or no
        /// motion is emitted.
        /// </summary>
        [FunctionParameterAttribute(UnitType = EnumUnitType.Feed, Name = "ISOAnalyzerMoveFunctionFeedName")]
        public FunctionParameter<double> Feed { get; set; }

        /// <summary>
        /// Integer dwell. Each pause duration is this value divided by an embedded divisor.
        /// </summary>
        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontTappingCycleEndTappingDwellDescription"
            , IsOptional = true
            , UnitType = EnumUnitType.Time
            , Name = "ISOAnalyzerFrontTappingCycleEndTappingDwellName")]
        public FunctionParameter<int> EndTappingDwell { get; set; }

        /// <summary>
        /// Integer pass depth. It is divided by the machine's unit factor before it is used as a
        /// length.
        /// </summary>
        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontTappingCycleDepthEachPassDescription"
            , IsOptional = true
            , UnitType = EnumUnitType.None
            , Name = "ISOAnalyzerFrontTappingCycleDepthEachPassName")]
        public FunctionParameter<int> DepthEachPass { get; set; }

        [FunctionParameterAttribute(Description = "ISOAnalyzerFrontDrillingCycleRepetitionNumberDescription"
            , IsOptional = true
            , Name = "ISOAnalyzerFrontDrillingCycleRepetitionNumberName")]
        public FunctionParameter<int> RepetitionNumber { get; set; }
        #endregion Properties

        #region Functions
        /// <summary>
        /// Returns a list holding one parent result. The actions of every child function are
        /// appended to that result in emission order, so the order of the blocks below is the order
        /// of the machine actions.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel chData = _InterpretationData.DataChannels.FirstOrDefault(dc => dc.Key == _InterpretationData.DataChannelType).Value;

            var _InterpreterResults = new List<InterpreterResult>();

            // The start state is recorded before any child function runs, so it reflects the
            // machine as it was before the cycle.
            InterpreterResult _ParentResult = new InterpreterResult();
            _InterpreterResults.Add(_ParentResult);
            _ParentResult.Function = this;
            _ParentResult.StartMachineState = _InterpretationData.MachineState;

            // Values carry over between consecutive tapping blocks. If the previous block on this
            // channel was also this cycle, TappingParameters is kept, so a block that omits
            // DepthEachPass reuses the previous block's value.
            if (!(chData.CurrentCodeElement is FrontTappingCycle))
            {
                // The dictionary entry is added or replaced depending on whether the key exists,
                // because Add alone would throw on a duplicate key.
                if (!chData.FunctionData.ContainsKey(typeof(TappingParameters)))
                {
                    chData.FunctionData.Add(typeof(TappingParameters), new TappingParameters());
                }
                else
                {
                    chData.FunctionData[typeof(TappingParameters)] = new TappingParameters();
                }
            }

            // The divisor for DepthEachPass depends on the machine's unit system. An embedded
            // default is overridden when the unit system matches an embedded code.
            double unitFactor = EmbeddedDataReader.ReadDouble(124776);
            if (_InterpretationData.Machine.UnitSystem == EmbeddedDataReader.ReadInt32(124784))
            {
                unitFactor = EmbeddedDataReader.ReadDouble(124788);
            }

            // && binds tighter than ||, so this tests three pairs (C with H, X with U, Z with W).
            // Any pair given in full is thrown as an exception rather than recorded.
            if (this.StartedCPosition.HasValue && this.StartedHPosition.HasValue
                || (this.StartedXPosition.HasValue && this.StartedUPosition.HasValue
                    || this.HolePositionZ.HasValue && this.HolePositionW.HasValue))
            {
                var conflictException = new InterpreterException(StringResources.ReadString(29897), null);
                conflictException.CodeElement = this.CodeElement;
                throw conflictException;
            }

            // This reads back the instance that was stored or kept above.
            TappingParameters tparams = chData.GetFunctionData<TappingParameters>();

            // The order is required: CalculateFunctionParameters reads _WaxisRotationDirection,
            // which ComputeSpindleDataAndChangeDirectionValue sets.
            ComputeSpindleDataAndChangeDirectionValue(_InterpretationData, _ParentResult);
            CalculateFunctionParameters(tparams, _InterpretationData, _ParentResult);

            // Both limits come from embedded data. If either fails, nothing is emitted and the
            // else branch records an exception instead.
            if (tparams.HoleDepth < EmbeddedDataReader.ReadDouble(124796) && tparams.Feed > EmbeddedDataReader.ReadDouble(124804))
            {
                // The approach rapid move is built only when a start parameter was given. It
                // includes only the axes whose pair appeared in the block.
                if (this.StartedXPosition.HasValue || this.StartedCPosition.HasValue || this.StartedHPosition.HasValue || this.StartedUPosition.HasValue)
                {
                    var rapidMove = new RapidMoveFunction();
                    rapidMove.CodeElement = this.CodeElement;

                    // X and U both feed _XaxisRotationDirection, so either one adds that axis to
                    // the move.
                    if (this.StartedXPosition.HasValue || this.StartedUPosition.HasValue)
                    {
                        rapidMove.AxisParameters.Add(StringResources.ReadString(2879), new FunctionParameter<double>(StringResources.ReadString(2879), _XaxisRotationDirection, null));
                    }
                    if (this.StartedCPosition.HasValue || this.StartedHPosition.HasValue)
                    {
                        rapidMove.AxisParameters.Add(StringResources.ReadString(2876), new FunctionParameter<double>(StringResources.ReadString(2876), _ZaxisRotationDirection, null));
                    }
                    foreach (var ainterpretationResult in rapidMove.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }
                }
                // Math.Abs lets a negative PositionZAxisTapping trigger the move as well as a
                // positive one.
                if (Math.Abs(tparams.PositionZAxisTapping) > EmbeddedDataReader.ReadDouble(124812))
                {
                    RapidMoveFunction rapidMove = new RapidMoveFunction();
                    rapidMove.CodeElement = this.CodeElement;
                    rapidMove.AxisParameters.Add(StringResources.ReadString(8335), new FunctionParameter<double>(StringResources.ReadString(8335), tparams.PositionZAxisTapping, null));

                    foreach (var ainterpretationResult in rapidMove.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }
                }

                // The speed is read once, before any spindle command is emitted. Every reverse and
                // forward command below reuses this same value.
                double spindleSpeed = _InterpretationData.SpindleRegisters.GetSpindleRegister(chData.Channel).RotationSpeed;
                // The sign of HoleDepth sets the feed direction, and all pass targets scale with
                // it. A zero depth gives zero for every target.
                int direction = Math.Sign(tparams.HoleDepth);
                double passDepth;
                int nbrepet;
                // Whole passes are counted by truncation. With HoleDepth -25, DepthEachPass 10 and
                // a unit factor of 1, passDepth is 10 and nbrepet is 2, because 2.5 is truncated.
                if (tparams.DepthEachPass != 0)
                {
                    passDepth = tparams.DepthEachPass / unitFactor;
                    nbrepet = (int)(Math.Abs(tparams.HoleDepth) / passDepth);
                }
                else
                {
                    // Without a pass depth, one step spans the full absolute depth, and the pass
                    // count comes from embedded data.
                    passDepth = Math.Abs(tparams.HoleDepth);
                    nbrepet = EmbeddedDataReader.ReadInt32(124824);
                }

                // The loop bounds and step come from embedded data. Pass i feeds to direction * i
                // * passDepth; with direction -1 and passDepth 10, i = 2 targets -20 times
                // InversingFactor.
                for (int i = EmbeddedDataReader.ReadInt32(124820); i <= nbrepet; i += EmbeddedDataReader.ReadInt32(124872))
                {
                    // Each pass runs in this order: feed in, optional dwell, stop, reverse, feed
                    // out, optional dwell, stop, forward. The spindle is stopped before each
                    // direction change.
                    NormalLinearMove feedMoveFunction = new NormalLinearMove();
                    feedMoveFunction.CodeElement = this.CodeElement;
                    feedMoveFunction.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), tparams.Feed, null);
                    feedMoveFunction.AxisParameters.Add(StringResources.ReadString(8335), new FunctionParameter<double>(StringResources.ReadString(8335), direction * i * passDepth * this.InversingFactor, null));

                    foreach (var ainterpretationResult in feedMoveFunction.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    // The second condition tests the total pass count, not the loop index i, so
                    // the dwell is either emitted on every pass or on none of them.
                    if (tparams.EndTappingDwell > EmbeddedDataReader.ReadDouble(124828) && nbrepet == EmbeddedDataReader.ReadInt32(124836))
                    {
                        PauseFunctionIsoC pauseFunction = new PauseFunctionIsoC();
                        pauseFunction.CodeElement = this.CodeElement;
                        // The integer dwell is divided by a double, so fractional durations are
                        // kept.
                        pauseFunction.Duration = new FunctionParameter<double>(StringResources.ReadString(9614), tparams.EndTappingDwell / EmbeddedDataReader.ReadDouble(124840), null);

                        foreach (var ainterpretationResult in pauseFunction.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                        {
                            _ParentResult.Action.Add(ainterpretationResult);
                        }
                    }

                    StopSpindle stopSpindle = new StopSpindle();
                    stopSpindle.CodeElement = this.CodeElement;
                    // Every spindle command in this cycle targets the material spindle of the
                    // current channel.
                    stopSpindle.Spindle = _InterpretationData.Machine.Channels[chData.Channel].MaterialSpindleName;

                    foreach (var ainterpretationResult in stopSpindle.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    // The counter-clockwise command uses the speed captured before the loop, so
                    // the reverse runs at the same speed as the forward feed.
                    SetSpindleRotationSpeedCounterClockWise reverseSpindle = new SetSpindleRotationSpeedCounterClockWise();
                    reverseSpindle.CodeElement = this.CodeElement;
                    reverseSpindle.Spindle = _InterpretationData.Machine.Channels[chData.Channel].MaterialSpindleName;
                    reverseSpindle.RotationSpeed = new FunctionParameter<double>(StringResources.ReadString(9003), spindleSpeed, null);

                    foreach (var ainterpretationResult in reverseSpindle.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    NormalLinearMove retractMoveFunction = new NormalLinearMove();
                    retractMoveFunction.CodeElement = this.CodeElement;
                    retractMoveFunction.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), tparams.Feed, null);
                    // The retract target is an embedded integer times direction * i * passDepth,
                    // and unlike the feed-in target it does not apply InversingFactor.
                    retractMoveFunction.AxisParameters.Add(StringResources.ReadString(8335), new FunctionParameter<double>(StringResources.ReadString(8335), EmbeddedDataReader.ReadInt32(124848) * direction * i * passDepth, null));

                    foreach (var ainterpretationResult in retractMoveFunction.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    // This mirrors the dwell after feed-in, with the same dependence on the pass
                    // count rather than on i.
                    if (tparams.EndTappingDwell > EmbeddedDataReader.ReadDouble(124852) && nbrepet == EmbeddedDataReader.ReadInt32(124860))
                    {
                        PauseFunctionIsoC retractPauseFunction = new PauseFunctionIsoC();
                        retractPauseFunction.CodeElement = this.CodeElement;
                        retractPauseFunction.Duration = new FunctionParameter<double>(StringResources.ReadString(9614), tparams.EndTappingDwell / EmbeddedDataReader.ReadDouble(124864), null);

                        foreach (var ainterpretationResult in retractPauseFunction.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                        {
                            _ParentResult.Action.Add(ainterpretationResult);
                        }
                    }

                    StopSpindle retractStopSpindle = new StopSpindle();
                    retractStopSpindle.CodeElement = this.CodeElement;
                    retractStopSpindle.Spindle = _InterpretationData.Machine.Channels[chData.Channel].MaterialSpindleName;

                    foreach (var ainterpretationResult in retractStopSpindle.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    // Clockwise rotation is restored at the captured speed, so the next pass, or
                    // the final pass, starts turning forward again.
                    SetSpindleRotationSpeedClockWise forwardSpindle = new SetSpindleRotationSpeedClockWise();
                    forwardSpindle.CodeElement = this.CodeElement;
                    forwardSpindle.Spindle = _InterpretationData.Machine.Channels[chData.Channel].MaterialSpindleName;
                    forwardSpindle.RotationSpeed = new FunctionParameter<double>(StringResources.ReadString(9003), spindleSpeed, null);

                    foreach (var ainterpretationResult in forwardSpindle.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }
                }
                // This adds a final pass when the whole passes stop short of the full depth. In
                // the -25 example, 2 * 10 = 20 is less than 25, so this pass runs to -25 times
                // InversingFactor.
                if (nbrepet * passDepth < Math.Abs(tparams.HoleDepth))
                {
                    NormalLinearMove feedMoveFunction = new NormalLinearMove();
                    feedMoveFunction.CodeElement = this.CodeElement;
                    feedMoveFunction.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), tparams.Feed, null);
                    feedMoveFunction.AxisParameters.Add(StringResources.ReadString(8335), new FunctionParameter<double>(StringResources.ReadString(8335), tparams.HoleDepth * this.InversingFactor, null));

                    foreach (var ainterpretationResult in feedMoveFunction.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    // Unlike the loop dwells, this pause depends only on the dwell threshold and
                    // not on the pass count.
                    if (tparams.EndTappingDwell > EmbeddedDataReader.ReadDouble(124876))
                    {
                        PauseFunctionIsoC pauseFunction = new PauseFunctionIsoC();
                        pauseFunction.CodeElement = this.CodeElement;
                        pauseFunction.Duration = new FunctionParameter<double>(StringResources.ReadString(9614), tparams.EndTappingDwell / EmbeddedDataReader.ReadDouble(124884), null);

                        foreach (var ainterpretationResult in pauseFunction.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                        {
                            _ParentResult.Action.Add(ainterpretationResult);
                        }
                    }

                    StopSpindle stopSpindle = new StopSpindle();
                    stopSpindle.CodeElement = this.CodeElement;
                    stopSpindle.Spindle = _InterpretationData.Machine.Channels[chData.Channel].MaterialSpindleName;

                    foreach (var ainterpretationResult in stopSpindle.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    SetSpindleRotationSpeedCounterClockWise reverseSpindle = new SetSpindleRotationSpeedCounterClockWise();
                    reverseSpindle.CodeElement = this.CodeElement;
                    reverseSpindle.Spindle = _InterpretationData.Machine.Channels[chData.Channel].MaterialSpindleName;
                    reverseSpindle.RotationSpeed = new FunctionParameter<double>(StringResources.ReadString(9003), spindleSpeed, null);

                    foreach (var ainterpretationResult in reverseSpindle.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    NormalLinearMove retractMoveFunction = new NormalLinearMove();
                    retractMoveFunction.CodeElement = this.CodeElement;
                    retractMoveFunction.Feed = new FunctionParameter<double>(StringResources.ReadString(8338), tparams.Feed, null);
                    // The retract target is an embedded factor times HoleDepth, with no
                    // InversingFactor.
                    retractMoveFunction.AxisParameters.Add(StringResources.ReadString(8335), new FunctionParameter<double>(StringResources.ReadString(8335), EmbeddedDataReader.ReadDouble(124892) * tparams.HoleDepth, null));

                    foreach (var ainterpretationResult in retractMoveFunction.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    if (tparams.EndTappingDwell > EmbeddedDataReader.ReadDouble(124900))
                    {
                        PauseFunctionIsoC retractPauseFunction = new PauseFunctionIsoC();
                        retractPauseFunction.CodeElement = this.CodeElement;
                        retractPauseFunction.Duration = new FunctionParameter<double>(StringResources.ReadString(9614), tparams.EndTappingDwell / EmbeddedDataReader.ReadDouble(124908), null);

                        foreach (var ainterpretationResult in retractPauseFunction.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                        {
                            _ParentResult.Action.Add(ainterpretationResult);
                        }
                    }

                    StopSpindle retractStopSpindle = new StopSpindle();
                    retractStopSpindle.CodeElement = this.CodeElement;
                    retractStopSpindle.Spindle = _InterpretationData.Machine.Channels[chData.Channel].MaterialSpindleName;

                    foreach (var ainterpretationResult in retractStopSpindle.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }

                    SetSpindleRotationSpeedClockWise forwardSpindle = new SetSpindleRotationSpeedClockWise();
                    forwardSpindle.CodeElement = this.CodeElement;
                    forwardSpindle.Spindle = _InterpretationData.Machine.Channels[chData.Channel].MaterialSpindleName;
                    forwardSpindle.RotationSpeed = new FunctionParameter<double>(StringResources.ReadString(9003), spindleSpeed, null);

                    foreach (var ainterpretationResult in forwardSpindle.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                    {
                        _ParentResult.Action.Add(ainterpretationResult);
                    }
                }
                //retour zaxis
                RapidMoveFunction rapidMoveFunction = new RapidMoveFunction();
                rapidMoveFunction.CodeElement = this.CodeElement;
                // The return move drives all three captured positions in a single rapid move,
                // including _WaxisRotationDirection, which the approach never used.
                rapidMoveFunction.AxisParameters.Add(StringResources.ReadString(2879), new FunctionParameter<double>(StringResources.ReadString(2879), _XaxisRotationDirection, null));
                rapidMoveFunction.AxisParameters.Add(StringResources.ReadString(2876), new FunctionParameter<double>(StringResources.ReadString(2876), _ZaxisRotationDirection, null));
                rapidMoveFunction.AxisParameters.Add(StringResources.ReadString(3165), new FunctionParameter<double>(StringResources.ReadString(3165), _WaxisRotationDirection, null));

                foreach (var ainterpretationResult in rapidMoveFunction.Interprete(_InterpretationData).SelectMany(ir => ir.Action))
                {
                    _ParentResult.Action.Add(ainterpretationResult);
                }
            }
            else
            {
                // The exception is added to the result rather than thrown, so the caller still
                // gets both machine states and no actions.
                var parameterException = new InterpreterException(StringResources.ReadString(34137), null);
                parameterException.CodeElement = this.CodeElement;
                _ParentResult.ExceptionCollection.Add(parameterException);
            }
            // This is set on both branches. It lets the next block keep TappingParameters only if
            // that block is also this cycle.
            chData.CurrentCodeElement = this;
            _ParentResult.EndMachineState = _InterpretationData.MachineState;
            return _InterpreterResults;
        }

        /// <summary>
        /// Reads three axis registers, each chosen by a direction code from embedded data. The
        /// first and third are doubled-or-scaled by an embedded factor when the matching axis is a
        /// diameter axis. Only the second register has a default for when it is missing.
        /// Afterwards, the block's start parameters replace or offset the first two values.
        /// </summary>
        private void ComputeSpindleDataAndChangeDirectionValue(InterpretationDataGeneral _InterpretationData, InterpreterResult _ParentResult)
        {
            var chData = _InterpretationData.DataChannels.FirstOrDefault(dc => dc.Key == _InterpretationData.DataChannelType).Value;

            AxisRegister axisRegister = _InterpretationData.GetAxisRegister(_InterpretationData.DataChannelType, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(124916));
            // The axis used for the diameter test is looked up by its own direction code. It is
            // used only when the register was found.
            Tuple<int, Axis> axis = chData.GetAxisFromDirection((EnumAxisDirection)EmbeddedDataReader.ReadInt32(124920));
            if (axisRegister != null)
            {
                _XaxisRotationDirection = axis.Item2.IsDiameter
                    ? axisRegister.Position.Value * EmbeddedDataReader.ReadDouble(124924)
                    : axisRegister.Position.Value;
            }
            axisRegister = _InterpretationData.GetAxisRegister(_InterpretationData.DataChannelType, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(124932));
            if (axisRegister != null)
            {
                _ZaxisRotationDirection = axisRegister.Position.Value;
            }
            else
            {
                _ZaxisRotationDirection = EmbeddedDataReader.ReadDouble(124936);
            }
            axisRegister = _InterpretationData.GetAxisRegister(_InterpretationData.DataChannelType, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(124944));
            axis = chData.GetAxisFromDirection((EnumAxisDirection)EmbeddedDataReader.ReadInt32(124948));
            if (axisRegister != null)
            {
                _WaxisRotationDirection = axis.Item2.IsDiameter
                        ? axisRegister.Position.Value * EmbeddedDataReader.ReadDouble(124952)
                        : axisRegister.Position.Value;
            }
            // The replacing parameter is applied before the offset. Since a block with both is
            // rejected earlier, U always offsets the register value.
            if (this.StartedXPosition.HasValue)
            {
                _XaxisRotationDirection = this.GetFunctionParameterValue<double>(this.StartedXPosition, _InterpretationData, _ParentResult);
            }
            if (this.StartedUPosition.HasValue)
            {
                _XaxisRotationDirection += this.GetFunctionParameterValue<double>(this.StartedUPosition, _InterpretationData, _ParentResult);
            }
            if (this.StartedCPosition.HasValue)
            {
                _ZaxisRotationDirection = this.GetFunctionParameterValue<double>(this.StartedCPosition, _InterpretationData, _ParentResult);
            }
            if (this.StartedHPosition.HasValue)
            {
                _ZaxisRotationDirection += this.GetFunctionParameterValue<double>(this.StartedHPosition, _InterpretationData, _ParentResult);
            }
        }

        /// <summary>
        /// Copies into tparams only the parameters present in this block. Absent ones keep the
        /// values left by an earlier block on the same channel, or the TappingParameters defaults
        /// after a reset.
        /// </summary>
        private void CalculateFunctionParameters(TappingParameters tparams
            , InterpretationDataGeneral _InterpretationData
            , InterpreterResult _ParentResult)
        {
            var chData = _InterpretationData.DataChannels.FirstOrDefault(dc => dc.Key == _InterpretationData.DataChannelType).Value;

            if (this.HolePositionZ.HasValue)
            {
                // Z wins if both are set, but Interprete has already thrown in that case, so only
                // one branch can apply here.
                tparams.HoleDepth = this.GetFunctionParameterValue<double>(this.HolePositionZ, _InterpretationData, _ParentResult) - _WaxisRotationDirection;
            }
            else if (this.HolePositionW.HasValue)
            {
                tparams.HoleDepth = this.GetFunctionParameterValue<double>(this.HolePositionW, _InterpretationData, _ParentResult);
            }

            if (this.PositionZAxisTapping.HasValue)
            {
                tparams.PositionZAxisTapping = this.GetFunctionParameterValue<double>(this.PositionZAxisTapping, _InterpretationData, _ParentResult);
            }
            if (this.EndTappingDwell.HasValue)
            {
                tparams.EndTappingDwell = this.GetFunctionParameterValue<int>(this.EndTappingDwell, _InterpretationData, _ParentResult);
            }

            if (this.DepthEachPass.HasValue)
            {
                tparams.DepthEachPass = this.GetFunctionParameterValue<int>(this.DepthEachPass, _InterpretationData, _ParentResult);
            }

            if (this.Feed.HasValue)
            {
                tparams.Feed = this.GetFunctionParameterValue<double>(this.Feed, _InterpretationData, _ParentResult);
            }

            if (this.RepetitionNumber.HasValue)
            {
                tparams.RepetitionNumber = this.GetFunctionParameterValue<int>(this.RepetitionNumber, _InterpretationData, _ParentResult);
            }
        }

        /// <summary>
        /// Builds a fresh instance, so its fields start from the constructor's embedded defaults,
        /// and then passes the code element to Clone.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var clonedFunction = new FrontTappingCycle();
            clonedFunction.Clone(_FunctionCodeElement);

            return clonedFunction;
        }
        #endregion Functions
    }
}
