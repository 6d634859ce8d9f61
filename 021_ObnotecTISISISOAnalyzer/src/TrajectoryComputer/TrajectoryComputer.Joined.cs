using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result;

using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// Members of the trajectory computer that its parts call but do not declare: the stages
    /// <see cref="Compute"/> runs on the groups of actions, the geometry routines it calls under
    /// its own name, and the segment predicates it calls without their holder
    /// <see cref="Predicates"/>.
    /// </summary>
    public partial class TrajectoryComputer
    {
        /// <summary>
        /// Smallest distance between two points that are still told apart; the tolerance of
        /// <see cref="Vector"/> equality.
        /// </summary>
        internal const double epsilon = 1E-09;

        #region Stages of Compute

        /// <summary>
        /// Prepares the groups of actions before they are interpolated: movements under an
        /// inclined plane are turned into it (<see cref="ApplyInclinedPlane"/>) and the punch table
        /// is written (<see cref="StartPunches"/>).
        /// </summary>
        private void PrepareTrajectoryGroups(Dictionary<int, List<MachineAction>> _Groups)
        {
            ApplyInclinedPlane(_Groups);
            StartPunches(_Groups);
        }

        /// <summary>
        /// Interpolates the groups of actions: the punch movements are generated
        /// (<see cref="CreatePunches"/>) and the groups are interpolated by their modal kind
        /// (<see cref="ComputeForZAxis"/>).
        /// </summary>
        private TrajectoryComputerResult ComputeTrajectory2(Dictionary<int, List<MachineAction>> _Groups)
        {
            return ComputeForZAxis(CreatePunches(_Groups));
        }

        /// <summary>
        /// Interpolates groups of modal movements: each group's movements are timed as one
        /// sequence (<see cref="ComputeTrajectory3"/>).
        /// </summary>
        private TrajectoryComputerResult Compute(Dictionary<int, List<MachineAction>> _Groups)
        {
            Dictionary<int, List<Movement>> l_Movements = _Groups.ToDictionary(_Group => _Group.Key, _Group => _Group.Value.OfType<Movement>().ToList());
            return ComputeTrajectory3(l_Movements);
        }

        /// <summary>Adds the positions, errors and warnings of a partial result to a result.</summary>
        private static void AddData(TrajectoryComputerResult _Result, TrajectoryComputerResult _Partial)
        {
            _Result.InterpolatedPositions.AddRange(_Partial.InterpolatedPositions);
            _Result.ThreadingInterpolatedPositions.AddRange(_Partial.ThreadingInterpolatedPositions);
            _Result.Errors.AddRange(_Partial.Errors);
            _Result.Warnings.AddRange(_Partial.Warnings);
        }

        /// <summary>
        /// Chains the start times of the groups' actions in group order, each action starting when
        /// the one before it ends.
        /// </summary>
        private static void FixIntervals(Dictionary<int, List<MachineAction>> _Groups)
        {
            double l_Time = 0;
            foreach (KeyValuePair<int, List<MachineAction>> l_Group in _Groups.OrderBy(_Group => _Group.Key))
            {
                foreach (MachineAction l_Action in l_Group.Value)
                {
                    l_Action.StartTime = l_Time;
                    l_Time += l_Action.Duration;
                }
            }
        }

        /// <summary>Whether an interpolated position belongs to a movement (<see cref="Predicates.IsPositionValid"/>).</summary>
        private bool IsPositionValid(InterpolatedPosition _Position)
        {
            return Predicates.Instance.IsPositionValid(_Position);
        }

        #endregion

        #region Geometry

        /// <summary>Length of a vector.</summary>
        private static double Abs(Vector _Vector)
        {
            return _Vector.Length();
        }

        /// <summary>Intersections of a segment with an arc (<see cref="GeometryCalculator.IntersectionOfLineSegmentAndArc"/>).</summary>
        internal static int IntersectionOfLineAndArc(LineSegment _Segment, Vector _Center, Vector _StartPoint, Vector _EndPoint, Vector _Axis, bool _CCW, ref List<Vector> _IntPoints, ref List<double> _Params)
        {
            return GeometryCalculator.IntersectionOfLineSegmentAndArc(_Segment, _Center, _StartPoint, _EndPoint, _Axis, _CCW, ref _IntPoints, ref _Params);
        }

        /// <summary>Intersection of two segments (<see cref="GeometryCalculator.IntersectionBtwLineSegments"/>).</summary>
        internal static int IntersectionOfLineSegments(LineSegment _First, LineSegment _Second, ref Vector _IntPoint)
        {
            return GeometryCalculator.IntersectionBtwLineSegments(_First, _Second, ref _IntPoint);
        }

        /// <summary>Intersections of two arcs (<see cref="GeometryCalculator.IntersectionBtwArcs"/>).</summary>
        internal static List<Vector> IntersectionOfTwoArcs(Vector _FirstCenter, Vector _FirstStart, Vector _FirstEnd, Vector _FirstAxis, bool _FirstCCW,
                                                           Vector _SecondCenter, Vector _SecondStart, Vector _SecondEnd, Vector _SecondAxis, bool _SecondCCW,
                                                           ref List<double> _FirstParams, ref List<double> _SecondParams)
        {
            return GeometryCalculator.IntersectionBtwArcs(_FirstCenter, _FirstStart, _FirstEnd, _FirstAxis, _FirstCCW,
                                                          _SecondCenter, _SecondStart, _SecondEnd, _SecondAxis, _SecondCCW,
                                                          ref _FirstParams, ref _SecondParams);
        }

        #endregion

        #region Segment kinds of the planes (Predicates)

        private bool IsAxisSegmentKind1(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind1(_Segment); }
        private bool IsAxisSegmentKind2(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind2(_Segment); }
        private bool IsAxisSegmentKind3(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind3(_Segment); }
        private bool IsAxisSegmentKind4(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind4(_Segment); }
        private bool IsAxisSegmentKind5(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind5(_Segment); }
        private bool IsAxisSegmentKind6(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind6(_Segment); }
        private bool IsAxisSegmentKind7(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind7(_Segment); }
        private bool IsAxisSegmentKind8(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind8(_Segment); }
        private bool IsAxisSegmentKind9(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind9(_Segment); }
        private bool IsAxisSegmentKind10(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind10(_Segment); }
        private bool IsAxisSegmentKind11(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind11(_Segment); }
        private bool IsAxisSegmentKind12(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind12(_Segment); }
        private bool IsAxisSegmentKind13(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind13(_Segment); }
        private bool IsAxisSegmentKind14(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind14(_Segment); }
        private bool IsAxisSegmentKind15(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind15(_Segment); }
        private bool IsAxisSegmentKind16(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind16(_Segment); }
        private bool IsAxisSegmentKind17(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind17(_Segment); }
        private bool IsAxisSegmentKind18(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind18(_Segment); }
        private bool IsAxisSegmentKind19(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind19(_Segment); }
        private bool IsAxisSegmentKind20(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind20(_Segment); }
        private bool IsAxisSegmentKind21(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind21(_Segment); }
        private bool IsAxisSegmentKind22(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind22(_Segment); }
        private bool IsAxisSegmentKind23(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind23(_Segment); }
        private bool IsAxisSegmentKind24(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind24(_Segment); }
        private bool IsAxisSegmentKind25(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind25(_Segment); }
        private bool IsAxisSegmentKind26(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind26(_Segment); }
        private bool IsAxisSegmentKind27(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind27(_Segment); }
        private bool IsAxisSegmentKind28(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind28(_Segment); }
        private bool IsAxisSegmentKind29(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind29(_Segment); }
        private bool IsAxisSegmentKind30(AxisSegment _Segment) { return Predicates.Instance.IsAxisSegmentKind30(_Segment); }
        private bool IsKindA(AxisSegment _Segment) { return Predicates.Instance.IsKindA(_Segment); }
        private bool IsKindB(AxisSegment _Segment) { return Predicates.Instance.IsKindB(_Segment); }
        private bool IsKindC(AxisSegment _Segment) { return Predicates.Instance.IsKindC(_Segment); }
        private bool IsKindD(AxisSegment _Segment) { return Predicates.Instance.IsKindD(_Segment); }
        private bool IsKindE(AxisSegment _Segment) { return Predicates.Instance.IsKindE(_Segment); }
        private bool IsKindF(AxisSegment _Segment) { return Predicates.Instance.IsKindF(_Segment); }
        private bool IsKindG(AxisSegment _Segment) { return Predicates.Instance.IsKindG(_Segment); }
        private bool IsKindH(AxisSegment _Segment) { return Predicates.Instance.IsKindH(_Segment); }
        private bool IsKindI(AxisSegment _Segment) { return Predicates.Instance.IsKindI(_Segment); }
        private bool IsKindJ(AxisSegment _Segment) { return Predicates.Instance.IsKindJ(_Segment); }
        private bool IsKindK(AxisSegment _Segment) { return Predicates.Instance.IsKindK(_Segment); }
        private bool IsKindL(AxisSegment _Segment) { return Predicates.Instance.IsKindL(_Segment); }

        #endregion

        /// <summary>
        /// The predicates' single instance and the delegates cached on first use, and the
        /// predicates the parts call that TrajectoryComputer.Predicates.cs does not declare.
        /// </summary>
        internal sealed partial class Predicates
        {
            internal static readonly Predicates Instance = new Predicates();

            internal static Func<Movement, bool> MovementPredicateOne;
            internal static Func<Movement, bool> MovementPredicateTwo;
            internal static Func<Movement, bool> MovementPredicateThree;
            internal static Func<MachineAction, bool> ActionPredicateNine;
            internal static Func<MachineAction, bool> ActionPredicateTen;

            /// <summary>The movement comes from a circular move function.</summary>
            internal bool IsCircularMoveFunction(Movement movement)
            {
                return movement.Function is CircularMoveFunction;
            }

            internal bool IsLinearMovement(Movement movement)
            {
                return movement is LinearMovement;
            }

            internal bool IsCircularMovement(Movement movement)
            {
                return movement is CircularMovement;
            }

            /// <summary>The action of a parallel group that is interpolated: its movement.</summary>
            internal bool IsMovementActionA(MachineAction action)
            {
                return action is Movement;
            }

            /// <summary>The action of a parallel group that is interpolated: its movement.</summary>
            internal bool IsMovementActionB(MachineAction action)
            {
                return action is Movement;
            }

            /// <summary>Segment of a linear axis.</summary>
            internal bool IsKindGroupTwo(AxisSegment segment)
            {
                return segment.Axis.Type == EnumAxisType.Linear;
            }

            /// <summary>Segment of a linear axis.</summary>
            internal bool IsKindM(AxisSegment segment)
            {
                return segment.Axis.Type == EnumAxisType.Linear;
            }

            /// <summary>Segment of the first auxiliary axis (U).</summary>
            internal bool IsKindN(AxisSegment segment)
            {
                return segment.Axis?.Name?.StartsWith("U") == true;
            }

            /// <summary>Segment of the first auxiliary axis (U).</summary>
            internal bool IsKindO(AxisSegment segment)
            {
                return segment.Axis?.Name?.StartsWith("U") == true;
            }

            /// <summary>Segment of the first auxiliary axis (U).</summary>
            internal bool IsKindP(AxisSegment segment)
            {
                return segment.Axis?.Name?.StartsWith("U") == true;
            }

            /// <summary>Segment whose axis travels.</summary>
            internal bool IsSegmentSpanAboveLimit(AxisSegment segment)
            {
                return segment.StartCoordinateValue.ProgramCoordinate != segment.EndCoordinateValue.ProgramCoordinate;
            }

            /// <summary>Segment whose axis travels.</summary>
            internal bool IsSegmentSpanAboveLimitAlt(AxisSegment segment)
            {
                return segment.StartCoordinateValue.ProgramCoordinate != segment.EndCoordinateValue.ProgramCoordinate;
            }

            /// <summary>Segment of an axis that travels.</summary>
            internal bool IsValidSegment(AxisSegment segment)
            {
                return segment.Axis != null && segment.StartCoordinateValue.ProgramCoordinate != segment.EndCoordinateValue.ProgramCoordinate;
            }

            // Segment kinds of the two polar Y-Z planes, read like kinds 1 to 30 (TrajectoryComputer.Predicates.cs):
            // the kind's embedded constant follows on from kind 30's, 4 bytes per kind.
            internal bool IsKindA(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273552); }
            internal bool IsKindB(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273556); }
            internal bool IsKindC(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273560); }
            internal bool IsKindD(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273564); }
            internal bool IsKindE(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273568); }
            internal bool IsKindF(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273572); }
            internal bool IsKindG(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273576); }
            internal bool IsKindH(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273580); }
            internal bool IsKindI(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273584); }
            internal bool IsKindJ(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273588); }
            internal bool IsKindK(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273592); }
            internal bool IsKindL(AxisSegment segment) { return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273596); }
        }

        #region Predicates with a captured value

        /// <summary>Segments on the first two axes of the plane (<see cref="ComputeTrajectories"/>).</summary>
        private sealed class SegmentRangeFilter
        {
            public AxisSegment StartSegment;
            public AxisSegment EndSegment;
            public Func<AxisSegment, bool> StartPredicate;
            public Func<AxisSegment, bool> EndPredicate;

            internal bool MatchesRangeWithSpan(AxisSegment segment)
            {
                return (StartSegment != null && segment.Axis == StartSegment.Axis) || (EndSegment != null && segment.Axis == EndSegment.Axis);
            }

            internal bool MatchesEndSegment(AxisSegment segment)
            {
                return (StartSegment != null && segment.Axis == StartSegment.Axis) || (EndSegment != null && segment.Axis == EndSegment.Axis);
            }
        }

        /// <summary>Segments on the first two axes of the plane (<see cref="RemoveShortSegments"/>).</summary>
        private sealed class SegmentFilterState
        {
            public AxisSegment StartSegment;
            public AxisSegment EndSegment;
            public Func<AxisSegment, bool> MatchPredicate;

            internal bool MatchesSegmentRange(AxisSegment segment)
            {
                return (StartSegment != null && segment.Axis == StartSegment.Axis) || (EndSegment != null && segment.Axis == EndSegment.Axis);
            }
        }

        /// <summary>Movements that come from the same block as the reference movement.</summary>
        private sealed class MovementContext2
        {
            public Movement ReferenceMovement;

            internal bool IsSameMovement(Movement movement)
            {
                return movement.Position == ReferenceMovement.Position;
            }
        }

        /// <summary>Segments on the axis of the target segment.</summary>
        private sealed class SegmentContext
        {
            public AxisSegment TargetSegment;

            internal bool IsTargetSegment(AxisSegment segment)
            {
                return segment.Axis == TargetSegment.Axis;
            }
        }

        /// <summary>Segments on the axis of the target segment.</summary>
        private sealed class SegmentMatch
        {
            public AxisSegment TargetSegment;

            internal bool IsTargetMatch(AxisSegment segment)
            {
                return segment.Axis == TargetSegment.Axis;
            }
        }

        /// <summary>
        /// Segments on the reference axis of the reference movement's constant cutting speed
        /// (<see cref="ConstantCuttingSpeedConfiguration.ReferenceAxisDirection"/>).
        /// </summary>
        private sealed class MovementDirectionFilter
        {
            public Movement ReferenceMovement;

            internal bool MatchesReferenceDirection(AxisSegment segment)
            {
                return IsReferenceDirection(segment);
            }

            internal bool IsReferenceDirection(AxisSegment segment)
            {
                ConstantCuttingSpeedConfiguration l_Configuration = ReferenceMovement.ConstantCuttingSpeedValue;
                return l_Configuration != null && segment.Axis.Direction == l_Configuration.ReferenceAxisDirection;
            }
        }

        /// <summary>Segments on the axes named by the reference movement (<see cref="Movement.ThirdAxisName"/>).</summary>
        private sealed class MovementAxisFilter
        {
            public Movement ReferenceMovement;

            internal bool HasMovementAxisKind(AxisSegment segment)
            {
                return segment.Axis.Name == ReferenceMovement.ThirdAxisName[0];
            }

            internal bool HasMovementAxisKindSecond(AxisSegment segment)
            {
                return segment.Axis.Name == ReferenceMovement.ThirdAxisName[1];
            }
        }

        #endregion
    }
}
