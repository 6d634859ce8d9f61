/*
 * Interprets one linear move block for a channel: it builds a LinearMovement from the channel's
 * modal state, moves each programmed axis register to its new position, records one AxisSegment
 * per axis, and adds standstill segments for channel direction axes that the block did not
 * program. Most problems are collected as exceptions or warnings on a single InterpreterResult. A
 * repeated axis in one block is the exception, because it throws. The results of
 * GetLinearEmptyResult come first in the returned list, and the main result is appended after
 * them. Along the way the method changes shared state: channel flags, axis and spindle registers,
 * PositionMachineAction and UsedAxes.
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
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        #region MoveFunction members

        /// <summary>
        /// Returns a list, not a single result, so that extra results from GetLinearEmptyResult can
        /// come before this block's own result. The order of the helper calls matters, because
        /// later steps read fields that earlier calls set on the channel, the movement or
        /// m_ComputedAxisValues.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The scope carries the interpretation data and this function, so its match methods
            // can see them when used as predicates for FirstOrDefault. SpeedParameter is filled in
            // later, before the spindle-matching predicates that follow it are used.
            ChamferScope scope = new ChamferScope();
            scope.InterpretationData = _InterpretationData;
            scope.Owner = this;
            // FirstOrDefault on the channel dictionary yields a default pair when nothing matches,
            // and its Value is then null. That null case is handled after the empty results are
            // built.
            InterpretationDataChannel l_Ch = _InterpretationData.Channels.FirstOrDefault(scope.IsChannelMatch).Value;
            InterpreterResult m_Res = InterpreterResult.InterpretationResult();

            // The command is registered before any checks, so even the early failure return below
            // still carries it.
            InterpreterResult.AddNewCommand(m_Res, this);
            SetLinearDefaultAxisMoving(_InterpretationData, m_Res);

            // If setting the default axis movement already produced more exceptions than the
            // configured limit, the block is abandoned. The returned list then holds only m_Res,
            // with its error number set, and none of the empty results.
            if (m_Res.InterpretationExceptions.Count > EmbeddedDataReader.ReadInt32(120072))
            {
                InterpreterResult.AddNumError(m_Res, _InterpretationData.BlockState);
                List<InterpreterResult> fail = new List<InterpreterResult>();
                fail.Add(m_Res);
                return fail;
            }

            // Simultaneity problems are only appended to m_Res, so interpretation goes on after
            // this call.
            CheckAxesForSimultaneity(_InterpretationData, m_Res);

            // The list is materialized here so that m_Res can be appended at the end. It is built
            // before the channel check, so a block with no matching channel returns these results
            // without this method adding m_Res.
            List<InterpreterResult> l_EmptyResult = GetLinearEmptyResult(_InterpretationData, m_Res).ToList();

            if (l_Ch == null)
                return l_EmptyResult;

            // When a parent block state exists it wins over the block's own state.
            InterpreterResult.SetBlockState(m_Res, _InterpretationData.ParentBlockState ?? _InterpretationData.BlockState);

            if (_InterpretationData.InterpreterSettings.AcceptUndefinedAxes)
            {
                // Only when undefined axes are accepted: a rapid move under one particular
                // exact-stop mode adds an exception with one formatted argument. Interpretation
                // still continues.
                if (l_Ch.m_ExactStop.Mode == EmbeddedDataReader.ReadInt32(120076) && this is RapidMoveFunction)
                {
                    List<object> args = new List<object>();
                    args.Add(StringResources.ReadString(29688));
                    object[] argsarr = args.ToArray();
                    var l_Exception = new InterpreterException(StringResources.ReadString(29693), argsarr);
                    l_Exception.FunctionId = FunctionIdentifier;
                    m_Res.InterpretationExceptions.Add(l_Exception);
                }
            }

            // The watch-mode flag is saved here because the probe branch below may overwrite it.
            // It is restored near the end of the method.
            bool l_WatchModeActive = l_Ch.m_IsNpos_WatchModeActive;

            // While a probe is active, the ignore-probe and watch-mode flags are set to configured
            // values for this block. Watch mode then drives useZeroPosValue in the axis loop.
            if (l_Ch.m_IsProbeActivated)
            {
                l_Ch.m_IgnoreProbe = EmbeddedDataReader.ReadInt32(120080) != 0;
                l_Ch.m_IsNpos_WatchModeActive = EmbeddedDataReader.ReadInt32(120084) != 0;
            }
            GetExactStopDeceleration(_InterpretationData);
            LinearMovement l_Movement = new LinearMovement();
            l_Movement.Function = this;
            // The unsigned casts make any negative Unit value compare as larger than the
            // threshold.
            l_Movement.IsInchUnit = (uint)_InterpretationData.MachineSettings.Unit > (uint)EmbeddedDataReader.ReadInt32(120088);
            l_Movement.ToolCompensation = l_Ch.ToolCompensation;
            l_Movement.LastFeedMode = l_Ch.m_FeedMode;
            l_Movement.LastFeedValue = l_Ch.m_FeedValue;
            l_Movement.LastFeedModeValue = l_Ch.m_Feed;
            l_Movement.ErrorClass = l_Ch.ErrorClass;
            l_Movement.ErrorQuality = l_Ch.ErrorQuality;
            // The movement takes the current action position. The shared counter is then advanced
            // by a fixed step, so the next action gets a later position.
            l_Movement.Position = _InterpretationData.PositionMachineAction;
            int posNcLine = _InterpretationData.PositionMachineAction;
            _InterpretationData.PositionMachineAction = posNcLine + EmbeddedDataReader.ReadInt32(120092);
            // The exact-stop distance is only copied when the channel's exact-stop mode marks a
            // delayed stop. Otherwise it keeps its default.
            l_Movement.HasDelayedStop = l_Ch.m_ExactStop.Mode == EmbeddedDataReader.ReadInt32(120096);
            if (l_Movement.HasDelayedStop)
            {
                l_Movement.ExactStopDistance = l_Ch.m_DISC;
            }
            // m_Epsilon is a constant minus the cycle time expressed in resolution units times a
            // factor. For example, CycleTime 4 with Resolution 2 gives 2 before scaling. The cast
            // to int truncates toward zero.
            l_Ch.m_IsFirstBlock = EmbeddedDataReader.ReadInt32(120100) != 0;
            l_Ch.m_Epsilon = (int)(EmbeddedDataReader.ReadDouble(120104) - _InterpretationData.MachineState.CycleTime / _InterpretationData.MachineState.Resolution * EmbeddedDataReader.ReadDouble(120112));

            // interpolation parameters
            l_Movement.IPO_NORM_PATH_VELO = l_Ch.m_IPO_NORM_PATH_VELO;
            // Each interpolation flag is copied from the channel, so the movement keeps the mode
            // that was active when it was interpreted.
            l_Movement.IPO_SPLINE = l_Ch.m_IPO_SPLINE;
            l_Movement.IPO_BSPLINE = l_Ch.m_IPO_BSPLINE;
            l_Movement.IPO_SMOOTH = l_Ch.m_IPO_SMOOTH;
            l_Movement.IPO_POLY = l_Ch.m_IPO_POLY;
            // The movement is registered with the channel's spline handling before its segments
            // exist. The same object is filled with segments later in this method.
            if (l_Ch.m_IPO_BSPLINE || l_Ch.m_IPO_SPLINE)
            {
                l_Ch.AddSplineMovement(l_Movement);
            }

            // The transformation axis is checked only when this block programs the active
            // transformation's rotary axis.
            if (_InterpretationData.ActiveTransformation != null)
            {
                if (m_ComputedAxisValues.ContainsKey(_InterpretationData.ActiveTransformation.RotaryAxisRegister.Axis.Name))
                {
                    CheckTransformationAxis(_InterpretationData, m_Res);
                }
            }

            // Worked out before the axis loop, and used further down to decide whether
            // unprogrammed direction axes join the main segment list.
            bool l_MainAxesOnly = IsMainAxesInterpolation(_InterpretationData, l_Movement);

            // The thread-cutting type is set only when the channel has one.
            if (l_Ch.TrpType != null)
                l_Movement.ThreadCuttingType = GetExtendedValue(l_Ch.TrpType);

            // Each locked axis that this block programs adds one exception. The move is still
            // built afterwards.
            foreach (Axis l_LockedAxis in l_Ch.LockedAxes)
            {
                if (m_ComputedAxisValues.ContainsKey(l_LockedAxis.Name))
                {
                    var l_Exception = new InterpreterException(StringResources.ReadString(27569), null);
                    l_Exception.FunctionId = FunctionIdentifier;
                    m_Res.InterpretationExceptions.Add(l_Exception);
                }
            }

            // When the channel has a feed reference axis, the feed factor comes from that axis's
            // programmed position. Above the radius threshold it is position divided by radius, so
            // 50 over 25 gives 2. Otherwise the position is scaled by a ratio of two configured
            // constants.
            if (l_Ch.FeedReferenceAxis != null)
            {
                double l_FeedFactor;
                if (l_Ch.m_FeedReferenceRadius > EmbeddedDataReader.ReadDouble(120128))
                {
                    l_FeedFactor = l_Ch.FeedReferenceAxis.AxisCurrentPosition.ProgrammedValue / l_Ch.m_FeedReferenceRadius;
                }
                else
                {
                    l_FeedFactor = l_Ch.FeedReferenceAxis.AxisCurrentPosition.ProgrammedValue * EmbeddedDataReader.ReadDouble(120136) / EmbeddedDataReader.ReadDouble(120144);
                }
                l_Movement.ReferenceFeedFactor = l_FeedFactor;
            }

            // Everything below that reads IsRapid, HasThread, Feedrate or FeedMode reads it after
            // this call and after the axis-specific configuration.
            ExecuteFunction(_InterpretationData, l_Movement, m_Res);

            // The parameter is created on first use and stored in the channel's modal parameters,
            // so later blocks share the same instance. This also keeps the indexer and cast below
            // from failing.
            if (!l_Ch.ModalParameters.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
            {
                l_Ch.ModalParameters.Add(typeof(ConstantSurfaceSpeedParameter), new ConstantSurfaceSpeedParameter());
            }
            scope.SpeedParameter = (ConstantSurfaceSpeedParameter)l_Ch.ModalParameters[typeof(ConstantSurfaceSpeedParameter)];

            AxisSpecificConfigurationForLinearMovement(l_Movement, _InterpretationData, m_Res);

            // A rapid movement that also carries a thread adds an exception but is still built.
            if (l_Movement.IsRapid)
            {
                if (l_Movement.HasThread)
                {
                    var l_Exception = new InterpreterException(StringResources.ReadString(29802), null);
                    l_Exception.FunctionId = FunctionIdentifier;
                    m_Res.InterpretationExceptions.Add(l_Exception);
                }
            }

            // compute constant cutting speed configuration
            if (scope.SpeedParameter.IsActive && !scope.SpeedParameter.IsCancelled)
            {
                // The facing axis register is looked up by a configured direction. Its work and
                // tool offsets are summed into the axis offset of the constant cutting speed
                // configuration.
                AxisRegister l_FacingRegister = _InterpretationData.GetAxisRegisterByDirection(_InterpretationData.ChannelIndex, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(120160));
                Spindle l_Spindle = _InterpretationData.SpindleRegisters.FirstOrDefault(scope.IsSpindleSpeedMatch).Key;
                ConstantCuttingSpeedConfiguration l_CssConfiguration = new ConstantCuttingSpeedConfiguration();
                l_CssConfiguration.Mode = scope.SpeedParameter.Mode;
                l_CssConfiguration.Spindle = l_Spindle;
                l_CssConfiguration.AxisDirection = (EnumAxisDirection)EmbeddedDataReader.ReadInt32(120164);
                l_CssConfiguration.AxisOffset = l_FacingRegister.WorkOffset + l_FacingRegister.ToolOffset;
                // The programmed surface speed is divided by one of two configured divisors,
                // chosen by whether the machine unit is MM.
                l_CssConfiguration.SurfaceSpeed = _InterpretationData.MachineSettings.Unit == EnumUnit.MM
                    ? scope.SpeedParameter.Value / EmbeddedDataReader.ReadDouble(120176)
                    : scope.SpeedParameter.Value / EmbeddedDataReader.ReadDouble(120168);
                l_CssConfiguration.Feedrate = l_Movement.Feedrate;
                l_CssConfiguration.FeedMode = l_Movement.FeedMode;
                l_CssConfiguration.MaxSpindleSpeed = scope.SpeedParameter.MaxSpindleSpeed;
                l_Movement.ConstantCuttingSpeed = l_CssConfiguration;
            }
            else
            {
                // The cutting-speed configuration is cleared whenever constant surface speed is
                // inactive or cancelled, so the movement never carries a stale one.
                l_Movement.ConstantCuttingSpeed = null;
            }

            // The spindle speed is copied only when the feed spindle has a register. Otherwise
            // FeedReference keeps just the spindle.
            if (l_Ch.FeedSpindle != null)
            {
                l_Movement.FeedReference.Spindle = l_Ch.FeedSpindle;
                if (_InterpretationData.SpindleRegisters.ContainsKey(l_Ch.FeedSpindle))
                {
                    l_Movement.FeedReference.SpindleSpeed = _InterpretationData.SpindleRegisters[l_Ch.FeedSpindle].Speed;
                }
            }

            // Feed per revolution needs a spindle. If the channel has none, FindFeedSpindle picks
            // one and stores it on the channel, so later blocks reuse it.
            if (l_Movement.FeedMode == EnumFeedMode.FeedPerRevolution)
            {
                if (l_Ch.FeedSpindle == null)
                {
                    l_Ch.FeedSpindle = FindFeedSpindle(_InterpretationData, _InterpretationData.MachineState);
                    // No spindle could be found: the error is added and the results are returned
                    // with m_Res appended. The movement is never added to the actions.
                    if (l_Ch.FeedSpindle == null)
                    {
                        var l_Exception = new InterpreterException(StringResources.ReadString(22304), null);
                        l_Exception.FunctionId = FunctionIdentifier;
                        m_Res.InterpretationExceptions.Add(l_Exception);
                        InterpreterResult.AddNumError(m_Res, _InterpretationData.BlockState);
                        l_EmptyResult.Add(m_Res);
                        return l_EmptyResult;
                    }
                    l_Movement.FeedReference.Spindle = l_Ch.FeedSpindle;
                    // The indexer here throws KeyNotFoundException if the spindle that was found
                    // has no register.
                    l_Movement.FeedReference.SpindleSpeed = _InterpretationData.SpindleRegisters[l_Ch.FeedSpindle].Speed;
                }
                ApplyFeedRate(l_Movement, _InterpretationData, m_Res);
            }

            l_Movement.Acceleration = l_Ch.m_Acceleration;

            // Collects the axes already handled in this block, so that a second value for the same
            // axis can be detected.
            List<Axis> axisExceptionValues = new List<Axis>();
            // Must run before the loop, which enumerates m_ComputedAxisValues.
            PrepareComputedAxisValues(_InterpretationData);

            // The reference register is taken from the first axis that resolves. Later segments on
            // the same Axis object start from its position.
            AxisRegister l_ReferenceRegister = null;
            foreach (KeyValuePair<string, FunctionParameter<double>> computedAxisValue in m_ComputedAxisValues)
            {
                AxisValueContext valueContext = new AxisValueContext();
                valueContext.Parameter = computedAxisValue;
                AxisCoordinateContext axisContext = new AxisCoordinateContext();
                AxisSegment segment = new AxisSegment();
                segment.Movement = l_Movement;
                segment.Parameter = valueContext.Parameter.Value;
                // useZeroPosValue selects an incremental move instead of an absolute one further
                // down. It starts from the channel's watch mode.
                bool useZeroPosValue = l_Ch.m_IsNpos_WatchModeActive;
                axisContext.Axis = null;
                // Axis names are resolved in this order: the synchronized axis by Name or
                // AlternateName, then NC axes, PLC axes, spindles, and last, only when undefined
                // axes are accepted, any matching channel register. Every match except a plain NC
                // axis or the synchronized axis's Name replaces useZeroPosValue with a configured
                // value.
                if (SynchronizedAxis != null && (SynchronizedAxis.Name == valueContext.Parameter.Key || SynchronizedAxis.AlternateName == valueContext.Parameter.Key))
                {
                    axisContext.Axis = SynchronizedAxis;
                    if (SynchronizedAxis.AlternateName == valueContext.Parameter.Key)
                        useZeroPosValue = EmbeddedDataReader.ReadInt32(120184) != 0;
                }
                else
                {
                    Tuple<int, Axis> tuple = l_Ch.FindNCAxis(valueContext.Parameter.Key);
                    if (tuple != null)
                        axisContext.Axis = tuple.Item2;
                    else
                    {
                        tuple = l_Ch.FindPLCAxis(valueContext.Parameter.Key);
                        if (tuple != null)
                        {
                            axisContext.Axis = tuple.Item2;
                            useZeroPosValue = EmbeddedDataReader.ReadInt32(120188) != 0;
                        }
                        else
                        {
                            tuple = l_Ch.FindSpindle(valueContext.Parameter.Key);
                            if (tuple != null)
                            {
                                axisContext.Axis = tuple.Item2;
                                useZeroPosValue = EmbeddedDataReader.ReadInt32(120192) != 0;
                            }
                            else if (_InterpretationData.InterpreterSettings.AcceptUndefinedAxes)
                            {
                                axisContext.Axis = l_Ch.AxisRegisters.FirstOrDefault(valueContext.IsAxisParameterMatch).Key;
                            }
                        }
                    }
                }

                // From here on, work is done only for a resolved axis. An unresolved name adds an
                // error in the else branch, and the loop goes on.
                if (axisContext.Axis != null)
                {
                    segment.Axis = axisContext.Axis;
                    // Item1 is the in-degree flag and Item2 the working radius.
                    Tuple<bool, double> axisVelocity = GetLastAxisVelocity(_InterpretationData, axisContext.Axis);
                    segment.InDegree = axisVelocity.Item1;
                    segment.WorkingRadius = axisVelocity.Item2;
                    if (segment.InDegree)
                    {
                        // All returns true when there are no active spindle registers, so the
                        // spindle counter is configured in that case too.
                        if (_InterpretationData.ActiveSpindleRegisters.All(axisContext.IsSpindleOfAxis))
                        {
                            ConfigureSpindleCounter(_InterpretationData, m_Res, l_Movement, segment);
                        }
                    }
                    // A repeated axis is thrown rather than collected. This ends the whole
                    // interpretation, and nothing built so far in m_Res is returned.
                    if (axisExceptionValues.Contains(axisContext.Axis))
                    {
                        var l_AxisException = new InterpreterException(StringResources.ReadString(29897), null);
                        l_AxisException.BlockNumber = valueContext.Parameter.Value.BlockNumber;
                        throw l_AxisException;
                    }
                    // For corner or AF1 retractor axes, when the probe is not ignored and m_IS_JOC
                    // is off, the segment gets an exact stop and the programmed value is scaled by
                    // a configured factor.
                    if (l_Ch.CornerRetractorAxes.Contains(axisContext.Axis) || l_Ch.Af1RetractorAxes.Contains(axisContext.Axis))
                    {
                        if (!l_Ch.m_IgnoreProbe)
                        {
                            if (!l_Ch.m_IS_JOC)
                            {
                                segment.ExactStop = EmbeddedDataReader.ReadInt32(120196) != 0;
                                FunctionParameter<double> l_Parameter = valueContext.Parameter.Value;
                                l_Parameter.Value = l_Parameter.Value * EmbeddedDataReader.ReadDouble(120200);
                            }
                        }
                    }
                    axisExceptionValues.Add(axisContext.Axis);

                    // Normally the register is found by the axis id. For the synchronized axis,
                    // the channel register matched by scope.IsAxisMatch is used instead.
                    AxisRegister l_SourceAxis = _InterpretationData.GetAxisRegister(_InterpretationData.ChannelIndex, axisContext.Axis.Id);
                    if (SynchronizedAxis != null && (SynchronizedAxis.Name == valueContext.Parameter.Key || SynchronizedAxis.AlternateName == valueContext.Parameter.Key))
                    {
                        l_SourceAxis = l_Ch.AxisRegisters.FirstOrDefault(scope.IsAxisMatch).Value;
                    }

                    // The positions are cloned so that the move below, which changes the register,
                    // leaves the stored start and origin untouched.
                    segment.StartPosition = (AxisCoordinateValue)(l_SourceAxis.AxisCurrentPosition as AxisCoordinateValue).Clone();
                    segment.OriginPosition = (AxisCoordinateValue)(l_SourceAxis.AxisCurrentPosition as AxisCoordinateValue).Clone();
                    // When the reference register belongs to the very same Axis object, the
                    // segment starts from the reference register's position instead.
                    if (l_ReferenceRegister != null)
                    {
                        if (ReferenceEquals(l_ReferenceRegister.Axis, l_SourceAxis.Axis))
                        {
                            segment.StartPosition = (AxisCoordinateValue)(l_ReferenceRegister.AxisCurrentPosition as AxisCoordinateValue).Clone();
                        }
                    }

                    // For one axis type, outside one exact-stop mode, when the segment distance is
                    // above a threshold and the machine uses one particular unit, the programmed
                    // value is divided by a configured factor.
                    if ((int)axisContext.Axis.Type == EmbeddedDataReader.ReadInt32(120208))
                    {
                        if (l_Ch.m_ExactStop.Mode != EmbeddedDataReader.ReadInt32(120212))
                        {
                            if (segment.Distance > EmbeddedDataReader.ReadDouble(120216))
                            {
                                if ((int)_InterpretationData.MachineSettings.Unit == EmbeddedDataReader.ReadInt32(120224))
                                {
                                    FunctionParameter<double> l_Parameter = valueContext.Parameter.Value;
                                    l_Parameter.Value = l_Parameter.Value / EmbeddedDataReader.ReadDouble(120228);
                                }
                            }
                        }
                    }

                    // Only the first axis that resolves initializes the reference register.
                    if (l_ReferenceRegister == null)
                    {
                        l_ReferenceRegister = InitializeReferenceRegister(_InterpretationData, l_SourceAxis, m_Res);
                    }

                    // The tool compensation offset is applied only for the duration of this move.
                    // It is reset right after the end position is captured.
                    if (l_Ch.ToolCompensation != EnumToolCompensation.None)
                    {
                        l_SourceAxis.ToolCompensationOffset = ApplyToolCompensationToAxis(_InterpretationData, l_SourceAxis.Axis.Direction);
                    }

                    // An absolute move is made unless useZeroPosValue is set. Diameter axes have
                    // their value divided by a configured factor in either case.
                    if (!useZeroPosValue)
                    {
                        if (axisContext.Axis.IsDiameter)
                            l_SourceAxis.MoveAbsolute(valueContext.Parameter.Value.Value / EmbeddedDataReader.ReadDouble(120236), l_Ch);
                        else
                            l_SourceAxis.MoveAbsolute(valueContext.Parameter.Value.Value, l_Ch);
                    }
                    else if (axisContext.Axis.IsDiameter)
                    {
                        l_SourceAxis.MoveIncremental(valueContext.Parameter.Value.Value / EmbeddedDataReader.ReadDouble(120244), l_Ch);
                    }
                    else
                    {
                        l_SourceAxis.MoveIncremental(valueContext.Parameter.Value.Value, l_Ch);
                    }

                    // The end and set points are cloned from the register after the move, so they
                    // hold the new position.
                    segment.EndPosition = (AxisCoordinateValue)(l_SourceAxis.AxisCurrentPosition as AxisCoordinateValue).Clone();
                    segment.SetPoint = (AxisCoordinateValue)(l_SourceAxis.AxisCurrentPosition as AxisCoordinateValue).Clone();
                    segment.ShiftingValue = l_SourceAxis.GetShiftValue();
                    l_SourceAxis.ToolCompensationOffset = EmbeddedDataReader.ReadDouble(120252);
                    l_Movement.Axis.Add(segment);

                    // For one axis kind, the target is folded into the range from 0 up to the
                    // modulo and must be one of the indexing positions. With modulo 360, a target
                    // of -30 becomes (-30 % 360 + 360) % 360 = 330, and 370 becomes 10.
                    if ((int)axisContext.Axis.Kind == EmbeddedDataReader.ReadInt32(120260))
                    {
                        double l_Modulo = axisContext.Axis.Modulo;
                        double l_Target = segment.TargetPosition.ProgrammedValue;
                        double l_Normalized = l_Modulo > EmbeddedDataReader.ReadDouble(120264)
                            ? (l_Target >= EmbeddedDataReader.ReadDouble(120272) ? l_Target % l_Modulo : (l_Target % l_Modulo + l_Modulo) % l_Modulo)
                            : l_Target;
                        // Contains compares doubles exactly, so the folded target must equal an
                        // indexing position to the last bit. A mismatch adds an error whose
                        // arguments are the scaled target and the axis id.
                        if (!axisContext.Axis.Indexing.Positions.Contains(l_Normalized))
                        {
                            double l_Factor = axisContext.Axis.IsDiameter ? EmbeddedDataReader.ReadDouble(120288) : EmbeddedDataReader.ReadDouble(120280);
                            var values = new List<object>();
                            values.Add(l_Target * l_Factor);
                            values.Add(axisContext.Axis.Id);
                            object[] args = values.ToArray();

                            var l_Exception = new InterpreterException(StringResources.ReadString(27749), args);
                            l_Exception.FunctionId = FunctionIdentifier;
                            m_Res.InterpretationExceptions.Add(l_Exception);
                        }
                    }
                }
                else
                {
                    // A parameter name that resolves to no axis adds an error. The remaining
                    // parameters are still processed.
                    var l_Exception = new InterpreterException(StringResources.ReadString(13324), null);
                    l_Exception.FunctionId = FunctionIdentifier;
                    m_Res.InterpretationExceptions.Add(l_Exception);
                }
            }

            // Once the axes have moved, the spindle speed is recomputed from the facing axis's new
            // machine position. The matching spindle register is updated in place.
            if (scope.SpeedParameter.IsActive && !scope.SpeedParameter.IsCancelled)
            {
                SpindleRegister l_SpindleRegister = _InterpretationData.SpindleRegisters.FirstOrDefault(scope.IsSpindleSpeedMatchSecond).Value;
                if (l_SpindleRegister != null)
                {
                    if (l_Movement.ConstantCuttingSpeed != null)
                    {
                        Tuple<int, Axis> l_FacingAxis = l_Ch.FindAxisByDirection(l_Movement.ConstantCuttingSpeed.AxisDirection);
                        if (l_FacingAxis != null)
                        {
                            AxisRegister l_FacingAxisRegister = _InterpretationData.GetAxisRegisterByDirection(l_FacingAxis.Item1, l_Movement.ConstantCuttingSpeed.AxisDirection);
                            l_SpindleRegister.Speed = scope.SpeedParameter.GetSpindleSpeed(l_FacingAxisRegister.AxisCurrentPosition.MachineValue);
                        }
                    }
                }
            }

            // Every direction axis of the channel that this block did not program gets a
            // standstill segment, whose start, origin and target all equal the register's current
            // position. Every direction axis is also marked as used.
            foreach (KeyValuePair<EnumAxisDirection, Tuple<int, Axis>> directionEntry in l_Ch.DirectionAxes)
            {
                AxisSegmentContext segmentContext = new AxisSegmentContext();
                segmentContext.DirectionAxis = directionEntry;
                AxisRegister l_Register = _InterpretationData.GetAxisRegister(_InterpretationData.ChannelIndex, segmentContext.DirectionAxis.Value.Item2.Id);
                if (l_Movement.Axis.FirstOrDefault(segmentContext.IsAxisSegmentDirection) == null)
                {
                    AxisSegment l_Segment = new AxisSegment();
                    l_Segment.Movement = l_Movement;
                    l_Segment.Axis = l_Register.Axis;
                    l_Segment.StartValue = l_Register.AxisCurrentPosition.ProgrammedValue;
                    l_Segment.OriginValue = l_Register.AxisCurrentPosition.ProgrammedValue;
                    l_Segment.StartCoordinate.ProgrammedValue = l_Register.AxisCurrentPosition.ProgrammedValue;
                    l_Segment.StartCoordinate.MachineValue = l_Register.AxisCurrentPosition.MachineValue;
                    l_Segment.OriginCoordinate.ProgrammedValue = l_Register.AxisCurrentPosition.ProgrammedValue;
                    l_Segment.OriginCoordinate.MachineValue = l_Register.AxisCurrentPosition.MachineValue;
                    l_Segment.ShiftingValue = l_Register.GetShiftValue();
                    // If the standstill axis is the reference axis, its start and shift come from
                    // the reference register. Its origin still comes from its own register.
                    if (l_ReferenceRegister != null)
                    {
                        if (ReferenceEquals(l_Register.Axis, l_ReferenceRegister.Axis))
                        {
                            l_Segment.StartValue = l_ReferenceRegister.AxisCurrentPosition.ProgrammedValue;
                            l_Segment.OriginValue = l_ReferenceRegister.AxisCurrentPosition.ProgrammedValue;
                            l_Segment.StartCoordinate.ProgrammedValue = l_ReferenceRegister.AxisCurrentPosition.ProgrammedValue;
                            l_Segment.StartCoordinate.MachineValue = l_ReferenceRegister.AxisCurrentPosition.MachineValue;
                            l_Segment.OriginCoordinate.ProgrammedValue = l_Register.AxisCurrentPosition.ProgrammedValue;
                            l_Segment.OriginCoordinate.MachineValue = l_Register.AxisCurrentPosition.MachineValue;
                            l_Segment.ShiftingValue = l_ReferenceRegister.GetShiftValue();
                        }
                    }
                    // When no programmed axis resolved, the first standstill axis register becomes
                    // the reference.
                    if (l_ReferenceRegister == null)
                    {
                        l_ReferenceRegister = InitializeReferenceRegister(_InterpretationData, l_Register, m_Res);
                    }
                    l_Segment.TargetPosition.ProgrammedValue = l_Register.AxisCurrentPosition.ProgrammedValue;
                    l_Segment.TargetPosition.MachineValue = l_Register.AxisCurrentPosition.MachineValue;
                    l_Segment.EndCoordinate.ProgrammedValue = l_Register.AxisCurrentPosition.ProgrammedValue;
                    l_Segment.EndCoordinate.MachineValue = l_Register.AxisCurrentPosition.MachineValue;
                    // The working radius and the in-degree flag come from two separate calls to
                    // GetLastAxisVelocity.
                    l_Segment.WorkingRadius = GetLastAxisVelocity(_InterpretationData, l_Segment.Axis).Item2;
                    // Each call returns both values, and each line keeps only one of them.
                    l_Segment.InDegree = GetLastAxisVelocity(_InterpretationData, l_Segment.Axis).Item1;

                    // Segments that do not join the main list stay on the movement as
                    // UnUsedAxisSegments, so later steps can still reach every axis.
                    EnumAxisDirection l_Direction = l_Register.Axis.Direction;
                    // With main-axes-only interpolation, only the listed directions join the main
                    // axis list. Everything else goes to UnUsedAxisSegments.
                    if (l_MainAxesOnly && (l_Direction == EnumAxisDirection.X || (int)l_Direction == EmbeddedDataReader.ReadInt32(120296) || (int)l_Direction == EmbeddedDataReader.ReadInt32(120300)))
                    {
                        l_Movement.Axis.Add(l_Segment);
                    }
                    else
                    {
                        l_Movement.UnUsedAxisSegments.Add(l_Segment);
                    }
                }
                // Keeps UsedAxes free of duplicates across blocks.
                if (!_InterpretationData.UsedAxes.Contains(segmentContext.DirectionAxis.Value.Item2))
                {
                    _InterpretationData.UsedAxes.Add(segmentContext.DirectionAxis.Value.Item2);
                }
            }

            l_Movement.KinematicOrientation = GetMachineKinematicOrientationResult(_InterpretationData, m_Res, l_Movement);

            // A failed editor-simulation update is only a warning and does not stop the move.
            if (!UpdateAxisParametersForEditorSimulation(_InterpretationData, l_Movement))
            {
                var l_Warning = new InterpreterException(StringResources.ReadString(27963), null);
                l_Warning.FunctionId = FunctionIdentifier;
                m_Res.InterpretationWarnings.Add(l_Warning);
            }

            // The transformation spline step can return several movements. Only the spline branch
            // below uses more than the original movement.
            List<Movement> l_Movements = transformationSpline(_InterpretationData, l_Movement);

            // While a spline is being recorded, the movement goes to the recorder instead of the
            // action list. That happens only when no blocks are pending, and otherwise an error is
            // added. Either way, no action block is added for this movement.
            if (l_Ch.IsRecordingSpline)
            {
                if (l_Ch.SplineRecorder.PendingBlocks.Count == 0)
                {
                    l_Ch.SplineRecorder.Movements.Add(l_Movement);
                }
                else
                {
                    var l_Exception = new InterpreterException(StringResources.ReadString(25512), null);
                    l_Exception.FunctionId = FunctionIdentifier;
                    m_Res.InterpretationExceptions.Add(l_Exception);
                }
            }
            else if (l_Ch.m_IPO_SPLINE && l_Movements.Count > EmbeddedDataReader.ReadInt32(120304))
            {
                // When the spline splits the move into more movements than the limit, each
                // register is set to the last movement's target, rounded to configured decimals.
                // Ignore-probe is overridden around each SetPosition call and then restored.
                Movement l_LastMovement = l_Movements.Last();
                foreach (AxisSegment l_Segment in l_LastMovement.Axis)
                {
                    AxisRegister l_Register = _InterpretationData.GetAxisRegister(_InterpretationData.ChannelIndex, l_Segment.Axis.Id);
                    bool l_SavedIgnoreProbe = l_Ch.m_IgnoreProbe;
                    l_Ch.m_IgnoreProbe = EmbeddedDataReader.ReadInt32(120308) != 0;
                    double l_Programmed = Math.Round(l_Segment.TargetPosition.ProgrammedValue, EmbeddedDataReader.ReadInt32(120312));
                    double l_Machine = Math.Round(l_Segment.TargetPosition.MachineValue, EmbeddedDataReader.ReadInt32(120316));
                    l_Register.SetPosition(l_Programmed, l_Machine, l_Ch);
                    l_Ch.m_IgnoreProbe = l_SavedIgnoreProbe;
                }
                // Unused segments get the same rounded final positions, so registers for axes that
                // did not move stay in line with the last movement.
                foreach (AxisSegment l_Segment in l_LastMovement.UnUsedAxisSegments)
                {
                    AxisRegister l_Register = _InterpretationData.GetAxisRegister(_InterpretationData.ChannelIndex, l_Segment.Axis.Id);
                    bool l_SavedIgnoreProbe = l_Ch.m_IgnoreProbe;
                    l_Ch.m_IgnoreProbe = EmbeddedDataReader.ReadInt32(120320) != 0;
                    double l_Programmed = Math.Round(l_Segment.TargetPosition.ProgrammedValue, EmbeddedDataReader.ReadInt32(120324));
                    double l_Machine = Math.Round(l_Segment.TargetPosition.MachineValue, EmbeddedDataReader.ReadInt32(120328));
                    l_Register.SetPosition(l_Programmed, l_Machine, l_Ch);
                    l_Ch.m_IgnoreProbe = l_SavedIgnoreProbe;
                }
                // Every split movement becomes its own action block, in the order the
                // transformation returned them.
                foreach (Movement l_SplitMovement in l_Movements)
                {
                    m_Res.ActionsList.Add(new ActionBlock(l_SplitMovement));
                }
            }
            else
            {
                // Otherwise only the original movement is added, not the list from the
                // transformation step.
                m_Res.ActionsList.Add(new ActionBlock(l_Movement));
            }

            // Per-block channel state is reset here: the last function, the ignore-probe flag and
            // the watch-mode value saved at the start.
            l_Ch.LastFunction = this;
            l_Ch.m_IgnoreProbe = EmbeddedDataReader.ReadInt32(120332) != 0;
            l_Ch.m_IsNpos_WatchModeActive = l_WatchModeActive;
            if (l_Ch.m_IsProbeActivated)
            {
                // Each corrector number of this movement is set to a configured value, while a
                // copied dictionary is enumerated.
                foreach (KeyValuePair<Axis, CorrectorNumberInformation> l_Corrector in new Dictionary<Axis, CorrectorNumberInformation>(l_Movement.Correctors))
                {
                    l_Movement.Correctors[l_Corrector.Key].Number = EmbeddedDataReader.ReadInt32(120336);
                }
                // The probe flag is set to a configured value, so probe handling applies to this
                // block.
                l_Ch.m_IsProbeActivated = EmbeddedDataReader.ReadInt32(120340) != 0;
            }

            configureNcMode(_InterpretationData);

            // The error number is set last, after every exception of this block has been added.
            // m_Res then goes to the end of the list.
            InterpreterResult.AddNumError(m_Res, _InterpretationData.BlockState);
            l_EmptyResult.Add(m_Res);
            return l_EmptyResult;
        }

        #endregion
    }
}
