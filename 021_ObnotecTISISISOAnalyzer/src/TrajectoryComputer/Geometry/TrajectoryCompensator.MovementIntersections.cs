/*
 * Finds where a planar line segment or arc crosses a chain of movements and reports each crossing
 * as an axis vector, together with the index of the movement pair it came from. Both methods
 * project every movement into the plane chosen by an AxisRotator and test each consecutive pair.
 * Straight moves are treated as segments and circular moves as arcs. Hits are lifted back to axis
 * vectors, and then adjacent near-equal hits are merged, so the two output lists stay parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    public partial class TrajectoryCompensator
    {
        /// <summary>
        /// Computes intersection of line segment and sequence of movements.
        /// </summary>
        /// <returns>True if at least one intersection was found.</returns>
		public static bool IntersectionOfLineSegmentAndMovements(LineSegment _Segment, List<Movement> _Movements, int _PlaneIdx, ref List<AxisVector> _IntPoints, ref List<int> _Positions)
		{
			// The caller's lists are reused, so earlier results are discarded. An empty movement
			// list throws at the next indexing, and a single movement yields false because the
			// loop never runs.
			_IntPoints.Clear();
			_Positions.Clear();
			AxisRotator planer = new AxisRotator(_PlaneIdx);
			// This is the final movement's point, used to filter hits on the last pair.
			AxisVector axis = AxisRotator.ComputeAxisVector(_Movements[_Movements.Count() - 1]);
			Vector pt1 = new Vector(0.0, 0.0, 0.0);
			// Pair i covers the move from movement i to movement i+1.
			for (int i = 0; i < _Movements.Count() - 1; i++)
			{
				Vector intp = new Vector();
				Movement m1 = _Movements[i];
				Movement m2 = _Movements[i + 1];
				bool intersectingCirclePresent = m1 is CircularMovement;
				bool m2IsCMovement = m2 is CircularMovement;
				Vector startPoint = planer.ToVector(AxisRotator.ComputeAxisVector(_Movements[i]));
				if (!m2IsCMovement)
				{
					AxisVector endM2 = AxisRotator.ComputeAxisVector(_Movements[i]);
					Vector endM1 = intersectingCirclePresent ? planer.ToVector(endM2) : startPoint;
					Vector startM2 = planer.ToVector(AxisRotator.ComputeAxisVector(_Movements[i + 1]));
					// A zero-length move has no segment to intersect, so it is skipped.
					if (endM1 == startM2)
						continue;
					LineSegment movementSegment = new LineSegment(endM1, startM2);
					LineSegment cutter = new LineSegment(movementSegment.A, movementSegment.B);
					int numOfInt = TrajectoryComputer.IntersectionOfLineSegments(new LineSegment(_Segment.A, _Segment.B), cutter, ref intp);
					if (numOfInt >= 1)
					{
						// Coordinates outside the plane are taken from movement i's axis vector.
						AxisVector res = planer.FromVector(intp, endM2);
						// On the last pair (i equal to Count-2), a hit is kept only if it
						// coincides with the final movement's point. On every earlier pair, every
						// hit is kept.
						if ((res == axis) || (i != _Movements.Count() - 2))
						{
							_IntPoints.Add(res);
							_Positions.Add(i);
						}
					}
				}
				else
				{
					List<Vector> intPoints = new List<Vector>();
					// The circular move is tested as an arc from its read start to its computed
					// end around this center, with the zero vector passed as the arc axis.
					Vector c = planer.ToVector(planer.GetCenterC((CircularMovement)m2));
					AxisVector axis1 = AxisRotator.ComputeAxisVector((CircularMovement)m2);
					List<double> param = new List<double>();
					int intsCount = TrajectoryComputer.IntersectionOfLineAndArc(_Segment, c, planer.ToVector(AxisRotator.ReadAxisVector(m2)), planer.ToVector(axis1), pt1, ((int)((CircularMovement)m2).CCW) == 1, ref intPoints, ref param);
					if (intsCount > 0)
					{
						// When the arc is crossed more than once, only the last reported point is
						// kept for this pair.
						AxisVector res = planer.FromVector(intPoints[intPoints.Count() - 1], axis1);
						if ((res == axis) || (i != _Movements.Count() - 2))
						{
							_IntPoints.Add(res);
							_Positions.Add(i);
						}
					}
				}
			}
			if (_IntPoints.Any() == false)
				return false;
			int idx = 0;
			// Only neighbouring entries are compared. For hits A, B, C where B lies within epsilon
			// of A, B and its position are removed, and then C is compared with A.
			while (idx < _IntPoints.Count() - 1)
			{
				Vector p1 = planer.ToVector(_IntPoints[idx]);
				Vector p2 = planer.ToVector(_IntPoints[idx + 1]);
				if ((p1 - p2).Length() < (TrajectoryComputer.epsilon))
				{
					_IntPoints.RemoveAt(idx + 1);
					_Positions.RemoveAt(idx + 1);
				}
				else
				{
					idx++;
				}
			}
			return _IntPoints.Any();
		}
        /// <summary>
        /// Computes intersection of arc defined by specified attributes and sequence of movements.
        /// </summary>
        /// <returns>True if at least one intersection was found.</returns>
		public static bool IntersectionOfArcAndMovements(Vector _Center, Vector _StartPoint, Vector _EndPoint, int _PlaneIdx, Vector _ArcAxis, bool _CCW, List<Movement> _Movements, ref List<AxisVector> _IntPoints, ref List<int> _Positions)
		{
			_IntPoints.Clear();
			_Positions.Clear();
			AxisRotator planer = new AxisRotator(_PlaneIdx);
			Vector pt1 = new Vector(0.0, 0.0, 0.0);
			// The same final-point rule as the line case limits hits on the last pair.
			AxisVector axis = AxisRotator.ComputeAxisVector(_Movements[_Movements.Count() - 1]);
			for (int i = 0; i < _Movements.Count() - 1; i++)
			{
				AxisVector endM2 = AxisRotator.ComputeAxisVector(_Movements[i]);
				Vector startM2 = planer.ToVector(endM2);
				Movement m2 = _Movements[i + 1];
				AxisVector endM1 = AxisRotator.ComputeAxisVector(_Movements[i + 1]);
				Vector endM1m = planer.ToVector(endM1);
				if (!(m2 is CircularMovement))
				{
					if (startM2 == endM1m)
						continue;
					LineSegment startSegment = new LineSegment(startM2, endM1m);
					List<Vector> intPoints1 = new List<Vector>();
					List<double> param1 = new List<double>();
					// Unlike the circular branch of the line method, every crossing of a straight
					// move with the given arc is recorded, not just the last.
					int intsCount1 = TrajectoryComputer.IntersectionOfLineAndArc(startSegment, _Center, _StartPoint, _EndPoint, _ArcAxis, _CCW, ref intPoints1, ref param1);
					if (intsCount1 <= 0)
						continue;
					for (int j = 0; j < intPoints1.Count(); j++)
					{
						AxisVector res = planer.FromVector(intPoints1[j], endM2);
						if ((res != axis) && (i == _Movements.Count() - 2))
							continue;
						_IntPoints.Add(res);
						_Positions.Add(i);
					}
					continue;
				}
				AxisVector centerM2 = planer.GetCenterC((CircularMovement)m2);
				Vector center2 = planer.ToVector(centerM2);
				List<double> param2 = new List<double>();
				List<double> param3 = new List<double>();
				// Here the second arc runs from movement i+1's read start to its computed end, and
				// all of its crossings with the given arc are recorded.
				List<Vector> intPoints2 = TrajectoryComputer.IntersectionOfTwoArcs(_Center, _StartPoint, _EndPoint, _ArcAxis, _CCW, center2, planer.ToVector(AxisRotator.ReadAxisVector(m2)), endM1m, pt1, ((int)((CircularMovement)m2).CCW) == 1, ref param2, ref param3);
				for (int k = 0; k < intPoints2.Count(); k++)
				{
					// Each crossing is lifted using movement i's axis vector for the coordinates
					// outside the plane.
					AxisVector res = planer.FromVector(intPoints2[k], endM2);
					if ((res == axis) || (i != _Movements.Count() - 2))
					{
						_IntPoints.Add(res);
						_Positions.Add(i);
					}
				}
			}
			if (_IntPoints.Any() == false)
				return false;
			int idx = 0;
			// The same neighbour merge keeps _IntPoints and _Positions aligned index for index.
			while (idx < _IntPoints.Count() - 1)
			{
				Vector p1 = planer.ToVector(_IntPoints[idx]);
				Vector p2 = planer.ToVector(_IntPoints[idx + 1]);
				if ((p1 - p2).Length() < (TrajectoryComputer.epsilon))
				{
					_IntPoints.RemoveAt(idx + 1);
					_Positions.RemoveAt(idx + 1);
				}
				else
				{
					idx++;
				}
			}
			return _IntPoints.Any();
		}
	}
}
