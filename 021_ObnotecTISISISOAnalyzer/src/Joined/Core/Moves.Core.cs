using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Movements a channel collects while it records a spline (<see cref="InterpretationDataChannel.IsRecordingSpline"/>).</summary>
    public class SplineRecorder
    {
        /// <summary>Blocks waiting to be closed before a movement may be recorded.</summary>
        public List<Movement> PendingBlocks { get; set; } = new List<Movement>();

        /// <summary>Movements recorded for the spline.</summary>
        public List<Movement> Movements { get; set; } = new List<Movement>();
    }

    /// <summary>State of the channel the linear and circular moves carry over to their movements.</summary>
    public partial class InterpretationDataChannel
    {
        /// <summary>Exact stop distance (DISC) the movements stop with when they stop with a delay.</summary>
        public double m_DISC { get; set; }

        /// <summary>Normalised path velocity interpolation is on.</summary>
        public bool m_IPO_NORM_PATH_VELO { get; set; }

        /// <summary>Smoothing interpolation is on.</summary>
        public bool m_IPO_SMOOTH { get; set; }

        /// <summary>Polynomial interpolation is on.</summary>
        public bool m_IPO_POLY { get; set; }

        /// <summary>Acceleration the movements of the channel are made with.</summary>
        public double m_Acceleration { get; set; }

        /// <summary>Thread-cutting type the next movements carry; null when none.</summary>
        public FunctionData TrpType { get; set; }

        /// <summary>Register of the axis the feed refers to; null when the feed refers to no axis.</summary>
        public AxisRegister FeedReferenceAxis { get; set; }

        /// <summary>Recorder of the spline being recorded (<see cref="IsRecordingSpline"/>).</summary>
        public SplineRecorder SplineRecorder { get; set; } = new SplineRecorder();
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public partial class ConstantSurfaceSpeedParameter
    {
        /// <summary>The constant surface speed was cancelled.</summary>
        public bool IsCancelled { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public abstract partial class SimpleFunction
    {
        /// <summary>
        /// The direction of the active plane is inverted: exactly one of the two axes of the plane of the current channel
        /// is mirrored or inverted, which swaps the sense of rotation (and the side of the tool compensation).
        /// </summary>
        public bool IsInvertedDirection(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel l_Channel = _InterpretationData.InterpretionDataChannels[_InterpretationData.ActiveChannel];
            EnumAxisDirection l_First, l_Second;
            switch (l_Channel.ISOPlane)
            {
                case EnumISOPlane.XY: l_First = EnumAxisDirection.X; l_Second = EnumAxisDirection.Y; break;
                case EnumISOPlane.YZ: l_First = EnumAxisDirection.Y; l_Second = EnumAxisDirection.Z; break;
                default: l_First = EnumAxisDirection.Z; l_Second = EnumAxisDirection.X; break;
            }
            Axis l_FirstAxis = l_Channel.SearchChannelAxis(l_First)?.Item2;
            Axis l_SecondAxis = l_Channel.SearchChannelAxis(l_Second)?.Item2;
            bool l_FirstInverted = l_FirstAxis != null && (l_Channel.MirroredAxes.Contains(l_FirstAxis) || l_Channel.InvertedAxes.Contains(l_FirstAxis));
            bool l_SecondInverted = l_SecondAxis != null && (l_Channel.MirroredAxes.Contains(l_SecondAxis) || l_Channel.InvertedAxes.Contains(l_SecondAxis));
            return l_FirstInverted != l_SecondInverted;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>Names of enumeration values the moves use.</summary>
    internal static class MoveEnumNames
    {
        extension(Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumCircularDirection)
        {
            /// <summary>Clockwise: <see cref="Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumCircularDirection.Clockwise"/>.</summary>
            internal static Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumCircularDirection CW { get { return Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumCircularDirection.Clockwise; } }
        }

        extension(EnumUnit)
        {
            /// <summary>Millimetres: <see cref="EnumUnit.MM"/>.</summary>
            internal static EnumUnit iMillimeter { get { return EnumUnit.MM; } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    public abstract partial class CircularMoveFunction
    {
        /// <summary>Values the predicates of <see cref="Interprete"/> read: the interpretation data and the constant surface speed.</summary>
        private sealed class InterpretationContext
        {
            public InterpretationDataGeneral GeneralData;
            public ConstantSurfaceSpeedParameter SpeedParameter;

            /// <summary>The channel is the one being interpreted.</summary>
            internal bool IsChannelOfGeneralData(KeyValuePair<int, InterpretationDataChannel> _Entry)
            {
                return _Entry.Key == GeneralData.SelectSpindle;
            }

            /// <summary>The spindle is the one the constant surface speed applies to.</summary>
            internal bool IsSpindleSpeedMatch(KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> _Entry)
            {
                return _Entry.Key != null && _Entry.Key.Name == SpeedParameter.SpindleId;
            }

            /// <summary>Same test as <see cref="IsSpindleSpeedMatch"/>, for the speed update after the axis loop.</summary>
            internal bool IsSpindleSpeedMatchAlt(KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> _Entry)
            {
                return _Entry.Key != null && _Entry.Key.Name == SpeedParameter.SpindleId;
            }
        }

        /// <summary>Segment built for one computed axis value.</summary>
        private sealed class AxisRunContext
        {
            public AxisSegment Segment;

            /// <summary>The spindle turns the axis of the segment.</summary>
            internal bool IsSpindleOfSegment(SpindleRegister _Register)
            {
                return _Register.Spindle != null && _Register.Spindle.AssociateRotaryAxisName == Segment.Axis.Name;
            }
        }

        /// <summary>Channel axis the segments are compared with.</summary>
        private sealed class AxisDirectionFilter
        {
            public KeyValuePair<EnumAxisDirection, Tuple<int, Axis>> AxisEntry;

            /// <summary>The segment moves an axis in the direction of the entry.</summary>
            internal bool IsAxisDirectionMatch(AxisSegment _Segment)
            {
                return _Segment.Axis.Direction == AxisEntry.Key;
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    /// <summary>Creates the interpreter's exceptions and ties them to the line they concern.</summary>
    internal static class InterpreterExceptionManager
    {
        /// <summary>New exception with a message and its arguments.</summary>
        internal static InterpreterException GenerateException(string _Message, object[] _Values)
        {
            return new InterpreterException(_Message, _Values);
        }

        /// <summary>Block being interpreted in a state; null when there is no state.</summary>
        internal static Block GetActualLineInfo(InterpretationDataGeneral _Data)
        {
            return _Data != null ? _Data.CurrentBlock : null;
        }

        /// <summary>Ties an exception to the block it concerns, when there is one.</summary>
        internal static void AddHeaderInformation(InterpreterException _Exception, Block _Block)
        {
            if (_Block != null)
            {
                _Exception.Block = _Block;
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    /// <summary>Stand-in for the interpreter's message strings, which are not part of the source: every read throws NotSupportedException.</summary>
    internal static partial class InterpreterMessages
    {
        internal static string NotAllowedIJK { get { throw new NotSupportedException("Resource NotAllowedIJK is not available."); } }

        internal static string CircularMoveNegativeRadious { get { throw new NotSupportedException("Resource CircularMoveNegativeRadious is not available."); } }

        internal static string WrongArcRadius { get { throw new NotSupportedException("Resource WrongArcRadius is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Singletons;

    /// <summary>Names the circular move uses on the data model that it does not declare.</summary>
    internal static class CircularMoveNames
    {
        extension(AxisSegment _Segment)
        {
            /// <summary>End coordinates of the segment (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            internal AxisCoordinateValue Coordinate { get { return _Segment.EndCoordinateValue; } }

            /// <summary>Start coordinates of the segment (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            internal AxisCoordinateValue InitialCoordinate { get { return _Segment.StartCoordinateValue; } }
        }

        extension(AxisCoordinateValue _Value)
        {
            /// <summary>Program coordinate (<see cref="AxisCoordinateValue.ProgramCoordinate"/>).</summary>
            internal double Actual { get { return _Value.ProgramCoordinate; } set { _Value.ProgramCoordinate = value; } }
        }

        extension(CircularMovement _Movement)
        {
            /// <summary>Direction of the arc (<see cref="CircularMovement.Direction"/>).</summary>
            internal EnumCircularDirection CircularDirection { get { return _Movement.Direction; } }
        }

        extension(EnumCircularDirection)
        {
            /// <summary>Counter-clockwise: <see cref="EnumCircularDirection.CounterClockwise"/>.</summary>
            internal static EnumCircularDirection CCW { get { return EnumCircularDirection.CounterClockwise; } }
        }

        // The arc kinds the circular move distinguishes, on the two arcs a movement can take: the centre on the side of the
        // chord the direction turns to gives the shorter arc, the other side the longer one; a full circle (end on start)
        // is the longer arc, and no choice made yet is the default (shorter) arc.
        extension(EnumArcGenerationType)
        {
            internal static EnumArcGenerationType NOT_GENERATE { get { return EnumArcGenerationType.ShortestArc; } }

            internal static EnumArcGenerationType POSITIVE_CHECK_SEGMENT { get { return EnumArcGenerationType.ShortestArc; } }

            internal static EnumArcGenerationType NEGATIVE_CHECK_SEGMENT { get { return EnumArcGenerationType.LongestArc; } }

            internal static EnumArcGenerationType FULL_CIRCLE { get { return EnumArcGenerationType.LongestArc; } }
        }
    }

    public abstract partial class CircularMoveFunction
    {
        /// <summary>Centre offset along the first axis (<see cref="XCenterCircleCoordinate"/>).</summary>
        private FunctionParameter<double> I { get { return this.XCenterCircleCoordinate; } }

        /// <summary>Centre offset along the second axis (<see cref="YCenterCircleCoordinate"/>).</summary>
        private FunctionParameter<double> J { get { return this.YCenterCircleCoordinate; } }

        /// <summary>Centre offset along the third axis (<see cref="ZCenterCircleCoordinate"/>).</summary>
        private FunctionParameter<double> K { get { return this.ZCenterCircleCoordinate; } }

        /// <summary>Channel filter of <see cref="ApplyCircularMove"/>: the channel being interpreted.</summary>
        private sealed class ChannelFilterContext
        {
            public InterpretationDataGeneral GeneralData;

            internal bool IsChannelMatch(KeyValuePair<int, InterpretationDataChannel> _Entry)
            {
                return _Entry.Key == GeneralData.ActiveChannel;
            }
        }

        /// <summary>
        /// Predicates picking the segment of one axis of the plane: the axis whose name is the axis letter of the code
        /// (the letters are hidden texts, <see cref="StringResources.ReadString"/>); the axes of the UV plane by their names U and V.
        /// </summary>
        private sealed class AxisSegmentPredicates
        {
            internal static readonly AxisSegmentPredicates Instance = new AxisSegmentPredicates();

            private static bool IsAxis(AxisSegment _Segment, int _Code)
            {
                return _Segment.Axis != null && _Segment.Axis.Name == StringResources.ReadString(_Code);
            }

            private static bool IsAxis(AxisSegment _Segment, string _Name)
            {
                return _Segment.Axis != null && _Segment.Axis.Name == _Name;
            }

            internal bool MatchesAxisKey01(AxisSegment _Segment) { return IsAxis(_Segment, 2879); }
            internal bool MatchesAxisKey02(AxisSegment _Segment) { return IsAxis(_Segment, 2873); }
            internal bool MatchesAxisKey03(AxisSegment _Segment) { return IsAxis(_Segment, 3165); }
            internal bool MatchesAxisKey04(AxisSegment _Segment) { return IsAxis(_Segment, 2879); }
            internal bool MatchesAxisKey05(AxisSegment _Segment) { return IsAxis(_Segment, 2873); }
            internal bool MatchesAxisKey06(AxisSegment _Segment) { return IsAxis(_Segment, 3165); }
            internal bool MatchesAxisKey07(AxisSegment _Segment) { return IsAxis(_Segment, "U"); }
            internal bool MatchesAxisKey08(AxisSegment _Segment) { return IsAxis(_Segment, "V"); }
            internal bool IsAxisCode2873A(AxisSegment _Segment) { return IsAxis(_Segment, 2873); }
            internal bool IsAxisCode2873B(AxisSegment _Segment) { return IsAxis(_Segment, 2873); }
            internal bool IsAxisCode2873C(AxisSegment _Segment) { return IsAxis(_Segment, 2873); }
            internal bool IsAxisCode2873D(AxisSegment _Segment) { return IsAxis(_Segment, 2873); }
            internal bool IsAxisCode2876A(AxisSegment _Segment) { return IsAxis(_Segment, 2876); }
            internal bool IsAxisCode2876B(AxisSegment _Segment) { return IsAxis(_Segment, 2876); }
            internal bool IsAxisCode2876C(AxisSegment _Segment) { return IsAxis(_Segment, 2876); }
            internal bool IsAxisCode2876D(AxisSegment _Segment) { return IsAxis(_Segment, 2876); }
            internal bool IsAxisCode2876E(AxisSegment _Segment) { return IsAxis(_Segment, 2876); }
            internal bool IsAxisCode2876F(AxisSegment _Segment) { return IsAxis(_Segment, 2876); }
            internal bool IsAxisCode2876G(AxisSegment _Segment) { return IsAxis(_Segment, 2876); }
            internal bool IsAxisCode2879A(AxisSegment _Segment) { return IsAxis(_Segment, 2879); }
            internal bool IsAxisCode2879B(AxisSegment _Segment) { return IsAxis(_Segment, 2879); }
            internal bool IsAxisCode2879C(AxisSegment _Segment) { return IsAxis(_Segment, 2879); }
            internal bool IsAxisCode3165A(AxisSegment _Segment) { return IsAxis(_Segment, 3165); }
            internal bool IsAxisCode3165B(AxisSegment _Segment) { return IsAxis(_Segment, 3165); }
            internal bool IsAxisCode3165C(AxisSegment _Segment) { return IsAxis(_Segment, 3165); }
            internal bool IsAxisCode3165D(AxisSegment _Segment) { return IsAxis(_Segment, 3165); }
            internal bool IsAxisCode3165E(AxisSegment _Segment) { return IsAxis(_Segment, 3165); }
            internal bool IsAxisCode3165F(AxisSegment _Segment) { return IsAxis(_Segment, 3165); }
        }
    }
}

namespace Singletons
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    /// <summary>The radius of the arcs is checked on the machine (<see cref="MachineDefinition.ControlRadius"/>).</summary>
    internal static partial class DefaultHolder58
    {
        internal static bool Call(MachineDefinition _Machine) { return _Machine.ControlRadius; }
    }

    /// <summary>Function a result comes from (<see cref="InterpreterResult.Function"/>).</summary>
    internal static partial class InstanceHolder614
    {
        internal static IFunction Call(InterpreterResult _Result) { return _Result.Function; }
    }

    /// <summary>Block of a function (<see cref="IFunction.Block"/>).</summary>
    internal static partial class SingletonHolder0434
    {
        internal static Block Call(IFunction _Function) { return _Function.Block; }
    }

    /// <summary>Exception for a plane the circular move does not handle.</summary>
    internal static partial class SingletonHolder0565
    {
        internal static Exception CallStatic() { return new ArgumentOutOfRangeException(); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    internal static partial class InterpreterMessages
    {
        internal static string WorkingWithFeedZero { get { throw new NotSupportedException("Resource WorkingWithFeedZero is not available."); } }

        internal static string ELW021 { get { throw new NotSupportedException("Resource ELW021 is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    public abstract partial class CircularMoveFunction
    {
        /// <summary>
        /// Feed of a movement programmed per revolution (CircularMoveFunction.FeedAndSpindleAxis.cs stays out of the build): the feed per
        /// revolution times the speed of the spindle the movement refers to (<see cref="Movement.ReferenceSpindleValue"/>,
        /// set just before); a zero product is reported. Without a spindle nothing changes.
        /// </summary>
        private void SetSpindleFeed(Movement _Movement, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            if (_Movement.ReferenceSpindleValue == null || _Movement.ReferenceSpindleValue.ReferenceSpindle == null)
            {
                return;
            }
            double l_FeedValue = _Movement.Feed * _Movement.ReferenceSpindleValue.SpindleSpeed;
            if (l_FeedValue != 0)
            {
                _Movement.Feed = Math.Abs(l_FeedValue);
                _Movement.FeedMode = EnumFeedMode.ConstantRate;
                return;
            }
            InterpreterException l_Exception = new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Functions.Resources.InterpreterMessages.WorkingWithFeedZero, null);
            l_Exception.Block = this.Block;
            _Result.Errors.Add(l_Exception);
        }
    }
}
