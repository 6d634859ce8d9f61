/*
 * A mutable three-component double vector for trajectory geometry. The arithmetic operators always
 * build a new instance, while Normalize and the property setters change the instance itself. Two
 * equality tests exist: == compares each axis with a fixed 1E-09 absolute tolerance, and isEqual
 * compares Euclidean distance against a tolerance the caller gives.
 */
using System;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
	public class Vector
	{
		public Vector()
		{
			this.mCoordinateX = 0.0;
			this.mCoordinateY = 0.0;
			this.mCoordinateZ = 0.0;
		}

		public Vector(double a, double b, double c)
		{
			this.mCoordinateX = a;
			this.mCoordinateY = b;
			this.mCoordinateZ = c;
		}

		public Vector(Vector _OtherVector)
		{
			this.mCoordinateX = _OtherVector.mCoordinateX;
			this.mCoordinateY = _OtherVector.mCoordinateY;
			this.mCoordinateZ = _OtherVector.mCoordinateZ;
		}

		/// <summary>
		/// Reads only indices 0 to 2. A shorter array throws IndexOutOfRangeException, and extra
		/// elements are ignored.
		/// </summary>
		public Vector(double[] _Position)
		{
			this.mCoordinateX = _Position[0];
			this.mCoordinateY = _Position[1];
			this.mCoordinateZ = _Position[2];
		}

		public double CoordinateX
		{
			get
			{
				return this.mCoordinateX;
			}
			set
			{
				this.mCoordinateX = value;
			}
		}

		public double CoordinateY
		{
			get
			{
				return this.mCoordinateY;
			}
			set
			{
				this.mCoordinateY = value;
			}
		}

		public double CoordinateZ
		{
			get
			{
				return this.mCoordinateZ;
			}
			set
			{
				this.mCoordinateZ = value;
			}
		}

		public double Length()
		{
			return Math.Sqrt(this.mCoordinateX * this.mCoordinateX + this.mCoordinateY * this.mCoordinateY + this.mCoordinateZ * this.mCoordinateZ);
		}

		/// <summary>
		/// Scales every component, so (1,2,3) * 2 gives (2,4,6).
		/// </summary>
		public static Vector operator *(Vector _Vector, double _Length)
		{
			return new Vector(_Vector.CoordinateX * _Length, _Vector.CoordinateY * _Length, _Vector.CoordinateZ * _Length);
		}

		/// <summary>
		/// Dot product. Orthogonal vectors give 0; for example (1,0,0) * (0,1,0) is 0.
		/// </summary>
		public static double operator *(Vector _FirstVector, Vector _SecondVector)
		{
			return _FirstVector.CoordinateX * _SecondVector.CoordinateX + _FirstVector.CoordinateY * _SecondVector.CoordinateY + _FirstVector.CoordinateZ * _SecondVector.CoordinateZ;
		}

		/// <summary>
		/// % is the right-handed cross product. Traced for (1,0,0) % (0,1,0): X = 0*0-0*1 = 0, Y =
		/// 0*0-1*0 = 0, Z = 1*1-0*0 = 1, giving (0,0,1).
		/// </summary>
		public static Vector operator %(Vector _FirstVector, Vector _SecondVector)
		{
			Vector vector = new Vector();
			vector.CoordinateX = _FirstVector.CoordinateY * _SecondVector.CoordinateZ - _FirstVector.CoordinateZ * _SecondVector.CoordinateY;
			vector.CoordinateY = _FirstVector.CoordinateZ * _SecondVector.CoordinateX - _FirstVector.CoordinateX * _SecondVector.CoordinateZ;
			vector.CoordinateZ = _FirstVector.CoordinateX * _SecondVector.CoordinateY - _FirstVector.CoordinateY * _SecondVector.CoordinateX;
			return vector;
		}

		public static Vector operator -(Vector _FirstVector, Vector _SecondVector)
		{
			return new Vector(_FirstVector.CoordinateX - _SecondVector.CoordinateX, _FirstVector.CoordinateY - _SecondVector.CoordinateY, _FirstVector.CoordinateZ - _SecondVector.CoordinateZ);
		}

		public static Vector operator +(Vector _FirstVector, Vector _SecondVector)
		{
			return new Vector(_FirstVector.CoordinateX + _SecondVector.CoordinateX, _FirstVector.CoordinateY + _SecondVector.CoordinateY, _FirstVector.CoordinateZ + _SecondVector.CoordinateZ);
		}

		public static Vector operator -(Vector _Vector)
		{
			return new Vector(-_Vector.CoordinateX, -_Vector.CoordinateY, -_Vector.CoordinateZ);
		}

		/// <summary>
		/// Any exception from the cast or from the comparison, such as a non-Vector argument or a
		/// null one, yields false.
		/// </summary>
		public override bool Equals(object _Object)
		{
			try
			{
				return this == (Vector)_Object;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Each axis is checked on its own against an absolute 1E-09, not scaled to magnitude. So
		/// (0,0,0) == (5E-10,0,0) is true, and a null operand throws when a coordinate is read.
		/// </summary>
		public static bool operator ==(Vector _FirstVector, Vector _SecondVector)
		{
			return Math.Abs(_FirstVector.CoordinateX - _SecondVector.CoordinateX) < 1E-09 && Math.Abs(_FirstVector.CoordinateY - _SecondVector.CoordinateY) < 1E-09 && Math.Abs(_FirstVector.CoordinateZ - _SecondVector.CoordinateZ) < 1E-09;
		}

		public static bool operator !=(Vector _FirstVector, Vector _SecondVector)
		{
			return (_FirstVector == _SecondVector) == false;
		}

		/// <summary>
		/// Uses the distance between the two points, strictly below _Tolerance. Unlike ==, small
		/// differences on several axes add up; for example (0,0,0) against (0.6,0.8,0) gives a
		/// distance of 1.
		/// </summary>
		public bool isEqual(Vector _Vector, double _Tolerance)
		{
			return (this - _Vector).Length() < _Tolerance;
		}

		/// <summary>
		/// Only an exact 0.0 length takes the unit X fallback, which avoids division by zero.
		/// (3,4,0) becomes (0.6,0.8,0), and this instance is left unchanged.
		/// </summary>
		public Vector Normalized()
		{
			double num = this.Length();
			if (num == 0.0)
			{
				return new Vector(1.0, 0.0, 0.0);
			}
			return new Vector(this.CoordinateX / num, this.CoordinateY / num, this.CoordinateZ / num);
		}

		/// <summary>
		/// Changes this instance in place, with the same unit X fallback for zero length as
		/// Normalized, and returns it.
		/// </summary>
		public Vector Normalize()
		{
			double num = this.Length();
			if (num != 0.0)
			{
				this.CoordinateX = this.CoordinateX / num;
				this.CoordinateY = this.CoordinateY / num;
				this.CoordinateZ = this.CoordinateZ / num;
				return this;
			}
			this.CoordinateX = 1.0;
			this.CoordinateY = 0.0;
			this.CoordinateZ = 0.0;
			return this;
		}

		public override int GetHashCode()
		{
			// The sum of the components is truncated toward zero, so (0.4,0.4,0.4) hashes to 1.
			return (int)(this.mCoordinateX + this.mCoordinateY + this.mCoordinateZ);
		}

		private double mCoordinateX;

		private double mCoordinateY;

		private double mCoordinateZ;
	}
}
