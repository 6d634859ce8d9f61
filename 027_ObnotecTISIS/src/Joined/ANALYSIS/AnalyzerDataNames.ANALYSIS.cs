// Names under which the document analyzers read the analyzer's moves, interpolated
// positions and machine actions (energy optimization, line times), joined to the declared members.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class AnalyzerDataNames
    {
        extension(Movement _Movement)
        {
            /// <summary>Rapid move (the declared IsRapidMove).</summary>
            public bool IsRapid => _Movement.IsRapidMove;

            /// <summary>Linear (not circular) move.</summary>
            public bool IsLinear => _Movement is LinearMovement;

            /// <summary>The axis segments of the move (the declared AxisSegments).</summary>
            public IList<AxisSegment> Elements => _Movement.AxisSegments ?? new List<AxisSegment>();

            /// <summary>True once the move's time was spread by the energy optimization (the declared IsEnergyOptimized).</summary>
            public bool IsOptimized
            {
                get { return _Movement.IsEnergyOptimized; }
                set { _Movement.IsEnergyOptimized = value; }
            }

            /// <summary>Time given to each interpolated position of an optimized move (the declared AddingTime).</summary>
            public double StepTime
            {
                get { return _Movement.AddingTime; }
                set { _Movement.AddingTime = value; }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunction _Function)
        {
            /// <summary>The feed the move programs (the declared Feed parameter), null when it has none.</summary>
            public double? FeedRate => _Function.Feed == null ? null : _Function.Feed.Value;
        }

        extension(InterpolatedPosition _Position)
        {
            /// <summary>Time of the position along its move (the declared Time).</summary>
            public double Abscissa
            {
                get { return _Position.Time; }
                set { _Position.Time = value; }
            }

            /// <summary>Puts the position back to the start of its move, at rest.</summary>
            public void Reset()
            {
                _Position.Time = 0.0;
                _Position.CurvilinearSpeed = 0.0;
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>Time at which the action starts in its step (the declared StartTime).</summary>
            public double Abscissa
            {
                get { return _Action.StartTime; }
                set { _Action.StartTime = value; }
            }

            /// <summary>The ISO block the action comes from.</summary>
            public MachineActionSource Source => new MachineActionSource(_Action.Function?.Block);

            /// <summary>The ISO block the action comes from.</summary>
            public MachineActionSource Node => new MachineActionSource(_Action.Function?.Block);

            /// <summary>The ISO block the action comes from.</summary>
            public MachineActionSource GetISOCommand()
            {
                return new MachineActionSource(_Action.Function?.Block);
            }
        }
    }

    /// <summary>Where in the ISO text an action comes from: its block's line and offsets.</summary>
    public sealed class MachineActionSource
    {
        public MachineActionSource(Block _Block)
        {
            int line = _Block?.Line ?? 0;
            Location = new SourceLocation(line, _Block?.StartOffset ?? 0);
            Range = new SourceRange(line, line);
            Line = new SourceLine(line);
        }

        /// <summary>Line and first offset of the block.</summary>
        public SourceLocation Location { get; }

        /// <summary>First and last line of the block.</summary>
        public SourceRange Range { get; }

        /// <summary>The line of the block.</summary>
        public SourceLine Line { get; }

        public sealed class SourceLocation
        {
            public SourceLocation(int _Line, int _Offset) { Line = _Line; Offset = _Offset; }
            public int Line { get; }
            public int Offset { get; }
        }

        public sealed class SourceRange
        {
            public SourceRange(int _Start, int _End) { Start = _Start; End = _End; }
            public int Start { get; }
            public int End { get; }
        }

        public sealed class SourceLine
        {
            public SourceLine(int _LineNumber) { LineNumber = _LineNumber; }
            public int LineNumber { get; }
        }
    }

    public partial class DocumentAnalyzer
    {
        /// <summary>The predicates and selectors the energy optimization passes to LINQ.</summary>
        private static class DelegateCache
        {
            internal static class CachedPredicates
            {
                /// <summary>Travel from which an axis segment counts as long (its value is not in the sources).</summary>
                private static double LongSegmentTravel
                {
                    get { throw new NotSupportedException("DelegateCache.CachedPredicates.LongSegmentTravel: the long-segment travel is not in the source."); }
                }

                /// <summary>True for a segment whose axis travels at least <see cref="LongSegmentTravel"/>.</summary>
                internal static bool IsAxisSegmentLong(AxisSegment _Segment)
                {
                    return _Segment != null && Math.Abs(_Segment.EndValue - _Segment.StartValue) >= LongSegmentTravel;
                }

                /// <summary>True for a segment whose axis travels less than <see cref="LongSegmentTravel"/>.</summary>
                internal static bool IsAxisSegmentShort(AxisSegment _Segment)
                {
                    return _Segment != null && Math.Abs(_Segment.EndValue - _Segment.StartValue) < LongSegmentTravel;
                }

                /// <summary>True for a move already optimized: its step is not optimized again.</summary>
                internal static bool IsMovementAction(MachineAction _Action)
                {
                    Movement movement = _Action as Movement;
                    return movement != null && movement.IsEnergyOptimized;
                }

                /// <summary>True for a position of a rapid move with a long axis segment.</summary>
                internal static bool HasLongAxisSegment(InterpolatedPosition _Position)
                {
                    return _Position?.Movement != null && _Position.Movement.IsRapidMove
                        && _Position.Movement.AxisSegments != null && _Position.Movement.AxisSegments.Any(IsAxisSegmentLong);
                }

                /// <summary>Duration of an action.</summary>
                internal static double GetActionDuration(MachineAction _Action)
                {
                    return _Action.Duration;
                }

                /// <summary>Duration of an operation.</summary>
                internal static double GetOperationLength(Operation _Operation)
                {
                    return _Operation.Duration;
                }
            }
        }
    }
}
