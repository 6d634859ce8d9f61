/*
 * Sets the feed of the move function registered under help ident G000 from axis velocity limits,
 * not from a programmed feed. InitializeFeed works on the active channel's interpretation data. It
 * takes the lowest maximum velocity among the defined target axes, divides it by a reference that
 * depends on the feed configuration, and stores any chamfer length on the channel. CheckFeed later
 * reads the movement's axis segments and, unless COP calculation is active, replaces the feed with
 * a velocity built from each moving axis's limit projected along the move direction.
 * CreateInstance builds a fresh, initialized instance for each parsed code element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    [Function(HelpIdent = "G000", Name = "ISOAnalyzerRapidMoveFunctionName")]
    public partial class RapidMoveFunction : LinearMoveFunction
    {

        #region Constructor

        /// <summary>
        /// Parameterless so that CreateInstance can build new instances; all setup comes from the
        /// base constructor and the later Initialize call.
        /// </summary>
        public RapidMoveFunction()
            : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Fixed to true, whatever the program content, so this function is always reported as
        /// parallelizable.
        /// </summary>
        public override bool Parallelizable
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Methods

        public override void InitializeFeed(Movement _Movement, InterpretationDataGeneral _InterpretationData
            , InterpreterResult _Result)
        {
            // Picks the channel entry whose key matches the active channel; both axis lookups and
            // the chamfer store below use it.
            InterpretationDataChannel ChannelInterpretationData = _InterpretationData.Channels.FirstOrDefault(itmChannel => itmChannel.Key == _InterpretationData.ActualChannel).Value;

            // The reference divisor is 60000 by default and 1000 under the longitudinal feed
            // configuration; CheckFeed uses the same pair.
            double ReferenceFeed = 60000.0;
            if (_InterpretationData.GeneralData.FeedConfiguration == EnumISO6983_9FeedConfiguration.Longitudinal)
            {
                ReferenceFeed = 1000.0;
            }

            // Starts at double.MaxValue so that the first resolved axis limit always replaces it;
            // the loop keeps the smallest MaxVelocity among the defined axis values, so the
            // slowest axis bounds the move.
            double FeedDivisor = double.MaxValue;
            foreach (KeyValuePair<string, FunctionParameter<double>> ActualAxisValue in this.m_ComputedAxisValues)
            {
                if (ActualAxisValue.Value.IsDefined)
                {
                    // Channel axes take precedence, and the machine axes are searched only when
                    // the name is not a channel axis.
                    Tuple<int, Axis> AxisPair = ChannelInterpretationData.FindChannelAxis(ActualAxisValue.Key);
                    if (AxisPair != null)
                    {
                        if (FeedDivisor > AxisPair.Item2.MaxVelocity)
                        {
                            FeedDivisor = AxisPair.Item2.MaxVelocity;
                        }
                    }
                    else
                    {
                        AxisPair = ChannelInterpretationData.FindMachineAxis(ActualAxisValue.Key);
                        // When no machine axis matches, the null-conditional makes the comparison
                        // false, so an unknown axis name is skipped instead of failing.
                        if (FeedDivisor > AxisPair?.Item2.MaxVelocity)
                        {
                            FeedDivisor = AxisPair.Item2.MaxVelocity;
                        }
                    }
                }
            }

            // No defined axis resolved to a known axis, so 60000 is used as the velocity.
            if (FeedDivisor == double.MaxValue)
            {
                FeedDivisor = 60000.0;
            }

            // For example, a slowest axis of 30000 gives a feed of 0.5 with the 60000 reference,
            // or 30 with the longitudinal reference of 1000.
            _Movement.Feed = FeedDivisor / ReferenceFeed;
            _Movement.FeedMode = EnumFeedMode.Without;
            _Movement.JustOnPlanes = false;

            // Only a programmed chamfer is evaluated, and its value is stored on the channel data
            // rather than on the movement.
            if (this.Chamfer.IsDefined)
            {
                ChannelInterpretationData.ChamferLenght = this.GetFunctionParameterValue<double>(this.Chamfer, _InterpretationData, _Result);
            }
        }

        /// <summary>
        /// Always returns true. With COP calculation active the movement is left untouched;
        /// otherwise the feed is recomputed from the axis segments, and cutting movements split
        /// their axes into turning and non-turning ones.
        /// </summary>
        public override Boolean CheckFeed(InterpretationDataGeneral _InterpretationData, Movement _Movement)
        {
            Boolean Result = true;

            // Cutting moves under COP calculation return here; non-cutting moves fall through, but
            // the block guarded by the negated COP flag skips them too, so their feed is also
            // unchanged.
            if (_InterpretationData.Settings.IsActiveCOPCalculation)
            {
                if (_Movement.IsCutting)
                {
                    return true;
                }
            }

            Double ReferenceFeed = 60000.0;
            if (_InterpretationData.GeneralData.FeedConfiguration == EnumISO6983_9FeedConfiguration.Longitudinal)
            {
                ReferenceFeed = 1000.0;
            }

            if (!_InterpretationData.Settings.IsActiveCOPCalculation)
            {
                if (_Movement.IsCutting)
                {
                    // Only axes with a non-zero displacement are collected, keyed by axis and
                    // holding the signed distance; an axis that appears in two segments would make
                    // Add throw.
                    Dictionary<Axis, Double> TurningAxesDistances = new Dictionary<Axis, Double>();
                    Dictionary<Axis, Double> FreezingAxesDistances = new Dictionary<Axis, Double>();
                    foreach (AxisSegment AxisSegment in _Movement.AxesSegments)
                    {
                        if (Math.Abs(AxisSegment.FinalAxisPosition.Value - AxisSegment.InitialAxisPosition.Value) > 0.0)
                        {
                            if (AxisSegment.Axis.AxisType == EnumAxisType.TURNING)
                            {
                                TurningAxesDistances.Add(AxisSegment.Axis, AxisSegment.FinalAxisPosition.Value - AxisSegment.InitialAxisPosition.Value);
                                // The continue keeps a turning axis out of the second check, which
                                // would reject it by type anyway.
                                continue;
                            }
                        }

                        if (Math.Abs(AxisSegment.FinalAxisPosition.Value - AxisSegment.InitialAxisPosition.Value) > 0.0)
                        {
                            if (AxisSegment.Axis.AxisType != EnumAxisType.TURNING)
                            {
                                FreezingAxesDistances.Add(AxisSegment.Axis, AxisSegment.FinalAxisPosition.Value - AxisSegment.InitialAxisPosition.Value);
                            }
                        }
                    }

                    Double TurningAxesFeed = 0.0;
                    Double FreezingAxesFeed = 0.0;

                    // A single moving axis uses its own MaxVelocity; zero or more than three
                    // moving turning axes leave TurningAxesFeed at 0.0 for the guard below.
                    if (TurningAxesDistances.Count == 1)
                    {
                        TurningAxesFeed = TurningAxesDistances.First().Key.MaxVelocity;
                    }
                    else if (TurningAxesDistances.Count == 2)
                    {
                        KeyValuePair<Axis, double> FirstPair = TurningAxesDistances.First();
                        KeyValuePair<Axis, double> LastPair = TurningAxesDistances.Last();

                        // The displacement direction scales each axis limit. For example,
                        // distances 3 and 4 give cos 0.6 and sin 0.8; with limits 10000 and 20000
                        // the components are 6000 and 16000, and the result is about 17088.
                        Double Angle = Math.Atan2(LastPair.Value, FirstPair.Value);
                        Double FirstComponent = FirstPair.Key.MaxVelocity * Math.Cos(Angle);
                        Double LastComponent = LastPair.Key.MaxVelocity * Math.Sin(Angle);

                        TurningAxesFeed = Math.Sqrt((FirstComponent * FirstComponent) + (LastComponent * LastComponent));
                    }
                    else if (TurningAxesDistances.Count == 3)
                    {
                        // The direction within the plane of the first two axes combines their
                        // limits as in the two-axis case. The elevation of the third displacement
                        // above that plane then blends the result with the third axis limit.
                        KeyValuePair<Axis, double> FirstPair = TurningAxesDistances.First();
                        KeyValuePair<Axis, double> MiddlePair = TurningAxesDistances.ElementAt(1);
                        KeyValuePair<Axis, double> LastPair = TurningAxesDistances.Last();

                        Double PlaneAngle = Math.Atan2(MiddlePair.Value, FirstPair.Value);
                        Double PlaneDistance = Math.Sqrt((FirstPair.Value * FirstPair.Value) + (MiddlePair.Value * MiddlePair.Value));
                        Double ElevationAngle = Math.Atan2(LastPair.Value, PlaneDistance);

                        Double FirstComponent = FirstPair.Key.MaxVelocity * Math.Cos(PlaneAngle);
                        Double MiddleComponent = MiddlePair.Key.MaxVelocity * Math.Sin(PlaneAngle);
                        Double PlaneVelocity = Math.Sqrt((FirstComponent * FirstComponent) + (MiddleComponent * MiddleComponent));

                        Double PlaneComponent = PlaneVelocity * Math.Cos(ElevationAngle);
                        Double LastComponent = LastPair.Key.MaxVelocity * Math.Sin(ElevationAngle);

                        TurningAxesFeed = Math.Sqrt((PlaneComponent * PlaneComponent) + (LastComponent * LastComponent));
                    }

                    // Only one or two non-turning axes are combined; three or more leave 0.0, just
                    // like an empty set.
                    if (FreezingAxesDistances.Count == 1)
                    {
                        FreezingAxesFeed = FreezingAxesDistances.First().Key.MaxVelocity;
                    }
                    else if (FreezingAxesDistances.Count == 2)
                    {
                        KeyValuePair<Axis, double> FirstPair = FreezingAxesDistances.First();
                        KeyValuePair<Axis, double> LastPair = FreezingAxesDistances.Last();

                        Double Angle = Math.Atan2(LastPair.Value, FirstPair.Value);
                        Double FirstComponent = FirstPair.Key.MaxVelocity * Math.Cos(Angle);
                        Double LastComponent = LastPair.Key.MaxVelocity * Math.Sin(Angle);

                        FreezingAxesFeed = Math.Sqrt((FirstComponent * FirstComponent) + (LastComponent * LastComponent));
                    }

                    // A zero result, from no moving turning axes or an unhandled count, falls back
                    // to 60000 before the division.
                    if (Math.Abs(TurningAxesFeed) < 1E-06)
                        TurningAxesFeed = 60000.0;

                    // The non-turning feed is guarded the same way, so it is never 0.
                    if (Math.Abs(FreezingAxesFeed) < 1E-06)
                        FreezingAxesFeed = 60000.0;

                    // The turning result becomes the feed through the reference divisor, while the
                    // non-turning result goes to FeedOverride without that division.
                    _Movement.Feed = TurningAxesFeed / ReferenceFeed;
                    _Movement.FeedOverride(FreezingAxesFeed);

                    return true;
                }

                // Non-cutting moves combine every moving axis, whatever its type, with the same
                // one-, two- and three-axis projection; more than three axes fall back to 60000.
                Dictionary<Axis, Double> AxesDistances = new Dictionary<Axis, Double>();
                foreach (AxisSegment AxisSegment in _Movement.AxesSegments)
                {
                    if (Math.Abs(AxisSegment.FinalAxisPosition.Value - AxisSegment.InitialAxisPosition.Value) > 0.0)
                    {
                        AxesDistances.Add(AxisSegment.Axis, AxisSegment.FinalAxisPosition.Value - AxisSegment.InitialAxisPosition.Value);
                    }
                }

                Double AxesFeed = 0.0;

                if (AxesDistances.Count == 1)
                {
                    AxesFeed = AxesDistances.First().Key.MaxVelocity;
                }
                else if (AxesDistances.Count == 2)
                {
                    KeyValuePair<Axis, double> FirstPair = AxesDistances.First();
                    KeyValuePair<Axis, double> LastPair = AxesDistances.Last();

                    Double Angle = Math.Atan2(LastPair.Value, FirstPair.Value);
                    Double FirstComponent = FirstPair.Key.MaxVelocity * Math.Cos(Angle);
                    Double LastComponent = LastPair.Key.MaxVelocity * Math.Sin(Angle);

                    AxesFeed = Math.Sqrt((FirstComponent * FirstComponent) + (LastComponent * LastComponent));
                }
                else if (AxesDistances.Count == 3)
                {
                    KeyValuePair<Axis, double> FirstPair = AxesDistances.First();
                    KeyValuePair<Axis, double> MiddlePair = AxesDistances.ElementAt(1);
                    KeyValuePair<Axis, double> LastPair = AxesDistances.Last();

                    Double PlaneAngle = Math.Atan2(MiddlePair.Value, FirstPair.Value);
                    Double PlaneDistance = Math.Sqrt((FirstPair.Value * FirstPair.Value) + (MiddlePair.Value * MiddlePair.Value));
                    Double ElevationAngle = Math.Atan2(LastPair.Value, PlaneDistance);

                    Double FirstComponent = FirstPair.Key.MaxVelocity * Math.Cos(PlaneAngle);
                    Double MiddleComponent = MiddlePair.Key.MaxVelocity * Math.Sin(PlaneAngle);
                    Double PlaneVelocity = Math.Sqrt((FirstComponent * FirstComponent) + (MiddleComponent * MiddleComponent));

                    Double PlaneComponent = PlaneVelocity * Math.Cos(ElevationAngle);
                    Double LastComponent = LastPair.Key.MaxVelocity * Math.Sin(ElevationAngle);

                    AxesFeed = Math.Sqrt((PlaneComponent * PlaneComponent) + (LastComponent * LastComponent));
                }

                if (Math.Abs(AxesFeed) < 1E-06)
                {
                    AxesFeed = 60000.0;
                }

                // For example, a single moving axis with MaxVelocity 12000 gives 0.2 with the
                // 60000 reference.
                _Movement.Feed = AxesFeed / ReferenceFeed;
            }

            return Result;
        }

        /// <summary>
        /// Declares chamfer support, which matches the Chamfer evaluation in InitializeFeed.
        /// </summary>
        public override bool IsChamferExist()
        {
            return true;
        }

        /// <summary>
        /// The body is empty, so the base processing of auxiliary parameters does not run and the
        /// default chamfer feed is ignored here.
        /// </summary>
        public override void ProcessAuxiliaryParameters(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, double _DefaultChamferFeed)
        {
        }

        #endregion

        #region IInterpretableFunction

        /// <summary>
        /// Factory for each parsed code element: every call returns a separate instance initialized
        /// from that element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            RapidMoveFunction Instance = new RapidMoveFunction();
            Instance.Initialize(_FunctionCodeElement);
            return Instance;
        }

        #endregion
    }
}
