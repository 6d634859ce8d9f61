/*
 * Models an infinite line as an origin and a direction that is normalized on construction, and
 * answers geometric queries against it. Line-to-line intersection and distance both build a plane
 * that contains this line and the common normal of the two directions. Intersecting the other line
 * with that plane gives the point on it nearest to this line, and projecting that point onto this
 * line gives the nearest point here. Intersection methods report their outcome through an integer
 * code and write the point through a ref parameter.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry {
	public class Line {
		private readonly Vector mfLineOrigin;

		private readonly Vector mfDirection;

		public Line(Vector _Origin, Vector _Direction) {
			mfLineOrigin = _Origin;
			mfDirection = _Direction;
			mfDirection.Normalize();
		}

		public Line(Line _OtherLine) {
			mfLineOrigin = _OtherLine.mfLineOrigin;
			mfDirection = _OtherLine.mfDirection;
			mfDirection.Normalize();
		}

		public Vector Direction => mfDirection;

		public Vector LineOrigin => mfLineOrigin;

		/// <summary>
		/// A failed cast, for example when the object is of another type, is caught, and the method
		/// returns a stored value instead of throwing.
		/// </summary>
		public override bool Equals(object _Object) {
			try {
				return this == (Line)_Object;
			} catch {
				return EmbeddedDataReader.ReadInt32(15032) != 0;
			}
		}

		public static bool operator ==(Line _FirstLine, Line _SecondLine) {
			// Directions that are neither equal nor opposite return early, so only parallel lines
			// reach the point test.
			if (_FirstLine.Direction != _SecondLine.Direction && _FirstLine.Direction != -_SecondLine.Direction) {
				return EmbeddedDataReader.ReadInt32(15036) != 0;
			}
			// With parallel directions, the lines coincide exactly when one origin lies on the
			// other line.
			return _SecondLine.IsPointOnLine(_FirstLine.LineOrigin);
		}

		/// <summary>
		/// Converts the result of == to 0 or 1 and compares it with a stored integer, so inequality
		/// depends on that stored value.
		/// </summary>
		public static bool operator !=(Line _FirstLine, Line _SecondLine) {
			return (_FirstLine == _SecondLine ? 1 : 0) == EmbeddedDataReader.ReadInt32(15040);
		}

		/// <summary>
		/// Dotting the offset with the unit direction gives the signed distance along the line, for
		/// example origin (0,0,0), direction (1,0,0), point (3,4,0) gives 3 and the point (3,0,0).
		/// </summary>
		public Vector GetProjPoint(Vector _Vector) {
			double num = Vector.Dot(_Vector - mfLineOrigin, mfDirection);
			return mfLineOrigin + mfDirection * num;
		}

		public int GetIntersectionPoint(Line _SecondLine, ref Vector _IntersectVector) {
			// For parallel or antiparallel lines the method returns a stored code and leaves
			// _IntersectVector unchanged.
			if (_SecondLine.Direction == mfDirection || _SecondLine.Direction == -mfDirection) {
				return EmbeddedDataReader.ReadInt32(15044);
			}
			Vector direction = _SecondLine.mfDirection;
			// The inner cross product is normal to both lines, and crossing it with this direction
			// gives a plane normal that keeps this line and the common normal in the plane.
			Vector vector = Vector.Cross(Vector.Cross(mfDirection, direction), mfDirection);
			Plane plane = new Plane(mfLineOrigin, vector);
			Vector destVector = new Vector();
			plane.IntersectPlane(_SecondLine, ref destVector, EmbeddedDataReader.ReadDouble(15048));
			// A point already on this line means the lines truly meet; otherwise they are skew,
			// and the midpoint between the two nearest points is returned with a different code.
			if (IsPointOnLine(destVector)) {
				_IntersectVector = destVector;
				return EmbeddedDataReader.ReadInt32(15056);
			}
			Vector vector2 = GetProjPoint(destVector);
			_IntersectVector = MiddlePoint(destVector, vector2);
			return EmbeddedDataReader.ReadInt32(15060);
		}

		public int GetIntersectionPoint(LineSegment _SegmentLine, ref Vector _IntersectVector) {
			Vector direction = _SegmentLine.GetDirection();
			// A segment shorter than the stored tolerance is treated as a single point, its first
			// point.
			if (_SegmentLine.GetLength() < EmbeddedDataReader.ReadDouble(15064)) {
				if (IsPointOnLine(_SegmentLine.GetFirstPoint())) {
					_IntersectVector = _SegmentLine.GetFirstPoint();
					return EmbeddedDataReader.ReadInt32(15072);
				}
				return EmbeddedDataReader.ReadInt32(15076);
			}
			Vector destVector;
			// A scaled dot product of the two unit directions is compared with a stored threshold,
			// and below it only the segment's first point is tested against the line.
			if (direction * mfDirection * EmbeddedDataReader.ReadDouble(15080) / EmbeddedDataReader.ReadDouble(15088) < EmbeddedDataReader.ReadDouble(15096)) {
				Vector vector2 = _SegmentLine.GetFirstPoint();
				if (IsPointOnLine(vector2)) {
					_IntersectVector = vector2;
					return EmbeddedDataReader.ReadInt32(15104);
				}
				return EmbeddedDataReader.ReadInt32(15108);
			}
			// Builds the same kind of plane as the line overload, with a normalized common normal,
			// and then intersects the segment rather than an unbounded line.
			Vector normal = Vector.Cross(mfDirection, direction);
			normal.Normalize();
			destVector = Vector.Cross(normal, mfDirection);
			Plane plane = new Plane(mfLineOrigin, destVector);
			destVector = new Vector();
			if (plane.IntersectPlane(_SegmentLine, ref destVector, EmbeddedDataReader.ReadDouble(15112))) {
				if (IsPointOnLine(destVector)) {
					_IntersectVector = destVector;
					return EmbeddedDataReader.ReadInt32(15120);
				}
				return EmbeddedDataReader.ReadInt32(15124);
			}
			return EmbeddedDataReader.ReadInt32(15128);
		}

		public double GetDistToLine(Line _SecondLine) {
			// Parallel lines are a constant distance apart, so projecting this origin onto the
			// other line is enough.
			if (_SecondLine.Direction == mfDirection || _SecondLine.Direction == -mfDirection) {
				return (_SecondLine.GetProjPoint(mfLineOrigin) - mfLineOrigin).Length();
			}
			Vector direction = _SecondLine.mfDirection;
			Vector vector = Vector.Cross(Vector.Cross(mfDirection, direction), mfDirection);
			Plane plane = new Plane(mfLineOrigin, vector);
			Vector destVector = new Vector();
			plane.IntersectPlane(_SecondLine, ref destVector, EmbeddedDataReader.ReadDouble(15132));
			// The plane point is the other line's point nearest to this line, and its projection
			// here is the matching nearest point.
			Vector vector2 = GetProjPoint(destVector);
			return (destVector - vector2).Length();
		}

		public bool IsPointOnLine(Vector _Vector) {
			// Points next to the origin are handled first, because the offset would be too short
			// to normalize into a usable direction.
			if ((_Vector - mfLineOrigin).Length() < EmbeddedDataReader.ReadDouble(15140)) {
				return EmbeddedDataReader.ReadInt32(15148) != 0;
			}
			Vector lhs = _Vector - mfLineOrigin;
			lhs.Normalize();
			// The cosine between the offset and the direction is tested rather than a
			// perpendicular distance, so the tolerance is an angle and the distance it allows
			// grows with distance from the origin.
			double num = lhs * mfDirection;
			if (!(num < EmbeddedDataReader.ReadDouble(15152))) {
				return EmbeddedDataReader.ReadDouble(15160) - num < EmbeddedDataReader.ReadDouble(15168);
			}
			return EmbeddedDataReader.ReadInt32(15176) != 0;
		}

		/// <summary>
		/// Moves from the first vector toward the second by a stored fraction of the difference.
		/// </summary>
		public static Vector MiddlePoint(Vector _FirstVector, Vector _SecondVector) {
			Vector vector = _SecondVector - _FirstVector;
			return _FirstVector + vector * EmbeddedDataReader.ReadDouble(15180);
		}

		public override int GetHashCode() {
			return mfLineOrigin.GetHashCode() + mfDirection.GetHashCode();
		}
	}
}
