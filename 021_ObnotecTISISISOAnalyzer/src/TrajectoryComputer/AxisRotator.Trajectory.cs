using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Singletons
{
    /// <summary>
    /// Names under which the trajectory computer and the trajectory compensator call the geometry
    /// of an arc and of vectors in the rotator's plane.
    /// </summary>
    internal partial class AxisRotator
    {
        /// <summary>
        /// Center of a circular movement in the rotator's plane, as an axis vector whose other
        /// axes take the movement's end values (<see cref="AxisVectorWrapper.GetCircularMoveCenter"/>).
        /// </summary>
        public AxisVector GetArcCenter(CircularMovement movement)
        {
            return new AxisVectorWrapper(orientation).GetCircularMoveCenter(movement);
        }

        /// <summary>Center of a circular movement (<see cref="GetArcCenter"/>).</summary>
        public AxisVector GetCenterAxisVector(CircularMovement movement)
        {
            return GetArcCenter(movement);
        }

        /// <summary>Center of a circular movement (<see cref="GetArcCenter"/>).</summary>
        public AxisVector GetCenterC(CircularMovement movement)
        {
            return GetArcCenter(movement);
        }

        /// <summary>Center of a circular movement (<see cref="GetArcCenter"/>).</summary>
        public AxisVector GetCircularMovementCenter(CircularMovement movement)
        {
            return GetArcCenter(movement);
        }

        /// <summary>Center of a circular movement (<see cref="GetArcCenter"/>).</summary>
        public AxisVector AxisCenterOfCircularMovement(CircularMovement movement)
        {
            return GetArcCenter(movement);
        }

        /// <summary>Center of a circular movement (<see cref="GetArcCenter"/>).</summary>
        public AxisVector ArcCenter(CircularMovement movement)
        {
            return GetArcCenter(movement);
        }

        /// <summary>Length of a vector.</summary>
        public double modulus(Vector vector)
        {
            return vector.Length();
        }

        /// <summary>Length of a segment.</summary>
        public double modulus(LineSegment segment)
        {
            return segment.GetLength();
        }

        /// <summary>Difference of two vectors: the first less the second.</summary>
        public Vector quitaCoords(Vector first, Vector second)
        {
            return first - second;
        }

        /// <summary>
        /// Predicate holder of ReorderSegments: each slot's predicate finds the coordinate segment
        /// whose axis has the captured name.
        /// </summary>
        private sealed class NameCapture
        {
            public string TargetName;

            private bool MatchesName(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment segment)
            {
                return InstanceHolder992.AreEqual(InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment)), TargetName);
            }

            internal bool MatchesSegmentName1(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment segment) { return MatchesName(segment); }
            internal bool MatchesSegmentName2(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment segment) { return MatchesName(segment); }
            internal bool MatchesSegmentName3(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment segment) { return MatchesName(segment); }
            internal bool MatchesSegmentName4(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment segment) { return MatchesName(segment); }
            internal bool MatchesSegmentName5(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment segment) { return MatchesName(segment); }
            internal bool MatchesSegmentName6(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment segment) { return MatchesName(segment); }
        }

        private sealed partial class NameMatchContext3
        {
            /// <summary>Segment whose axis has the captured name (<see cref="MatchesNameFirst"/>).</summary>
            internal bool MatchesSegmentName(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment segment)
            {
                return MatchesNameFirst(segment);
            }
        }
    }
}
