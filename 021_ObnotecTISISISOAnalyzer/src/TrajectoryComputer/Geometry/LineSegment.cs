/*
 * Models a segment by its two endpoints and offers length, unit direction, midpoint, a
 * point-on-segment test and endpoint swapping. Equality ignores endpoint order, and the hash, a
 * sum of the two endpoint hashes, ignores order as well. The containment test projects through a
 * temporary Line built from the first point and the direction.
 */
using System;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry {
	public class LineSegment {
		private Vector mfFirstPoint;

		private Vector mfSecondPoint;

		public LineSegment(Vector _FirstVector, Vector _SecondVector) {
			mfFirstPoint = _FirstVector;
			mfSecondPoint = _SecondVector;
		}

		/// <summary>
		/// The direction is not normalized, so the actual length is _Length times its magnitude,
		/// for example origin (1,0,0), direction (0,2,0), length 3 gives (1,6,0), which is 6 away.
		/// </summary>
		public LineSegment(Vector _Origin, Vector _Direction, double _Length) {
			mfFirstPoint = _Origin;
			mfSecondPoint = mfFirstPoint + new Vector(_Length * _Direction.GetX(), _Length * _Direction.GetY(), _Length * _Direction.GetZ());
		}

		public LineSegment(LineSegment _OtherLineSegment) {
			mfFirstPoint = _OtherLineSegment.mfFirstPoint;
			mfSecondPoint = _OtherLineSegment.mfSecondPoint;
		}

		public override bool Equals(object _Object) {
			try {
				return this == (LineSegment)_Object;
			} catch {
				return EmbeddedDataReader.ReadInt32(15188) != 0;
			}
		}

		/// <summary>
		/// Segments with the same endpoints in reversed order also count as equal.
		/// </summary>
		public static bool operator ==(LineSegment _FirstLineSegment, LineSegment _SecondLineSegment) {
			if (_FirstLineSegment.GetFirstPoint() == _SecondLineSegment.GetFirstPoint() && _FirstLineSegment.GetSecondPoint() == _SecondLineSegment.GetSecondPoint()) {
				return EmbeddedDataReader.ReadInt32(15196) != 0;
			}
			if (_FirstLineSegment.GetFirstPoint() == _SecondLineSegment.GetSecondPoint()) {
				return _FirstLineSegment.GetSecondPoint() == _SecondLineSegment.GetFirstPoint();
			}
			return EmbeddedDataReader.ReadInt32(15192) != 0;
		}

		public static bool operator !=(LineSegment _FirstLineSegment, LineSegment _SecondLineSegment) {
			return (_FirstLineSegment == _SecondLineSegment ? 1 : 0) == EmbeddedDataReader.ReadInt32(15200);
		}

		public double GetLength() {
			// Euclidean distance between the endpoints, for example (0,0,0) to (3,4,0) gives 5.
			return Math.Sqrt((mfFirstPoint.GetX() - mfSecondPoint.GetX()) * (mfFirstPoint.GetX() - mfSecondPoint.GetX()) + (mfFirstPoint.GetY() - mfSecondPoint.GetY()) * (mfFirstPoint.GetY() - mfSecondPoint.GetY()) + (mfFirstPoint.GetZ() - mfSecondPoint.GetZ()) * (mfFirstPoint.GetZ() - mfSecondPoint.GetZ()));
		}

		public Vector GetDirection() {
			Vector vector = mfSecondPoint - mfFirstPoint;
			vector.Normalize();
			return vector;
		}

		public Vector GetFirstPoint() {
			return mfFirstPoint;
		}

		public Vector GetSecondPoint() {
			return mfSecondPoint;
		}

		public Vector GetMiddlePoint() {
			return (mfFirstPoint + mfSecondPoint) * EmbeddedDataReader.ReadDouble(15204);
		}

		public bool IsPointOnSegment(Vector _Vector) {
			// Projects onto the infinite line through the segment, and then rejects points whose
			// perpendicular distance exceeds a stored tolerance.
			Vector vector = new Line(mfFirstPoint, GetDirection()).GetProjPoint(_Vector);
			if ((vector - _Vector).Length() > EmbeddedDataReader.ReadDouble(15212)) {
				return EmbeddedDataReader.ReadInt32(15220) != 0;
			}
			if ((vector - mfFirstPoint).Length() < EmbeddedDataReader.ReadDouble(15224) || (vector - mfSecondPoint).Length() < EmbeddedDataReader.ReadDouble(15232)) {
				return EmbeddedDataReader.ReadInt32(15240) != 0;
			}
			// The vectors from the projection to the two endpoints point opposite ways between the
			// endpoints, so their dot product is negative. For endpoints (0,0,0) and (4,0,0), a
			// projection at (1,0,0) gives -3 and one at (5,0,0) gives 5.
			return Vector.Dot(vector - mfFirstPoint, vector - mfSecondPoint) < EmbeddedDataReader.ReadDouble(15244);
		}

		/// <summary>
		/// Reverses the orientation, so GetDirection and the first point change, but equality and
		/// the hash do not.
		/// </summary>
		public void Swap() {
			Vector vector = mfFirstPoint;
			mfFirstPoint = mfSecondPoint;
			mfSecondPoint = vector;
		}

		public override int GetHashCode() {
			return mfFirstPoint.GetHashCode() + mfSecondPoint.GetHashCode();
		}
	}
}
