using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace ISOTracer.Utilities
{
	class MathUtilities
	{
		//_ RADIANS to DEGREES multiplier
		private const double Rad2Deg = 180 / Math.PI;
		//_ DEGREES to RADIANS multiplier
		private const double Deg2Rad = Math.PI / 180;

		/// <summary>
		/// Despite the name this returns the true distance, with the square root taken.
		/// </summary>
		public static double SquaredDistance(Vector _P, Vector _Q) //distance between 2 vectors
		{
			double dx = _Q.X - _P.X; //horizontal separation
			double dy = _Q.Y - _P.Y; //vertical separation
			return Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
		}

		public static Vector GetSegCenter(Vector _Point1, Vector _Point2, double _Radius, SweepDirection _Direction)
		{
			double dist = GetLength(_Point1.X, _Point1.Y, _Point2.X, _Point2.Y);
			Vector mid = new Vector((_Point1.X + _Point2.X) / 2, (_Point1.Y + _Point2.Y) / 2);
			Vector normalUnit = new Vector((_Point2.X - _Point1.X) / dist, (_Point2.Y - _Point1.Y) / dist);
			Vector orthogonal = new Vector(-normalUnit.Y, normalUnit.X);
			// Distance from the chord midpoint to the centre is sqrt(r² − d²/4);
			// for r=5 and d=6 this gives sqrt(25−9)=4. A radius
			// shorter than half the chord gives NaN, and coincident points divide by zero.
			double directedDist = Math.Sqrt(Math.Pow(_Radius, 2) - Math.Pow(dist, 2) / 4);
			// Counterclockwise puts the centre on the opposite side of the chord.
			double dirCorrector = _Direction == SweepDirection.Counterclockwise ? -1 : 1;

			Vector center = new Vector(mid.X + dirCorrector * directedDist * orthogonal.X, mid.Y + dirCorrector * directedDist * orthogonal.Y);

			return center;
		}

		/// <summary>
		/// The result is rounded to the largest count of decimals among the inputs, capped at 15,
		/// the most Math.Round accepts; for (0,0) and (1.5,2) the exact 2.5 is kept at 1 decimal.
		/// </summary>
		public static double GetLength(Vector _P1, Vector _P2) //distance between 2 vectors
		{
			//Determine the number of decimals in parameters
			//# https://stackoverflow.com/questions/25556599/get-the-number-of-decimal-places-for-a-double-value
			int maxDigits = _P1.X.ToString(CultureInfo.InvariantCulture).SkipWhile(c => c != '.').Skip(1).Count();
			if (_P1.Y.ToString(CultureInfo.InvariantCulture).SkipWhile(c => c != '.').Skip(1).Count() > maxDigits)
			{
				maxDigits = _P1.Y.ToString(CultureInfo.InvariantCulture).SkipWhile(c => c != '.').Skip(1).Count();
			}
			if (_P2.X.ToString(CultureInfo.InvariantCulture).SkipWhile(c => c != '.').Skip(1).Count() > maxDigits)
			{
				maxDigits = _P2.X.ToString(CultureInfo.InvariantCulture).SkipWhile(c => c != '.').Skip(1).Count();
			}
			if (_P2.Y.ToString(CultureInfo.InvariantCulture).SkipWhile(c => c != '.').Skip(1).Count() > maxDigits)
			{
				maxDigits = _P2.Y.ToString(CultureInfo.InvariantCulture).SkipWhile(c => c != '.').Skip(1).Count();
			}

			//Returning result with a specific number of decimals
			//https://msdn.microsoft.com/en-us/library/system.math.round(v=vs.110).aspx
			return Math.Round(Math.Sqrt(Math.Pow(_P2.X - _P1.X, 2) + Math.Pow(_P2.Y - _P1.Y, 2)),
				Math.Min(maxDigits, 15));
		}

		public static double GetLength(double _X1, double _Y1, double _X2, double _Y2)
		{
			return GetLength(new Vector(_X1, _Y1), new Vector(_X2, _Y2));
		}

		public static double GetAngle(Vector _P1, Vector _P2, bool _ToDegrees = false)
		{
			double mul = 1;
			if (_ToDegrees)
			{
				mul = Rad2Deg;
			}

			// Atan2 gives an angle in (−π, π], so degrees range over (−180, 180].
			return Math.Atan2(_P2.Y - _P1.Y, _P2.X - _P1.X) * mul;
		}

		public static double ConvertRadians2Degrees(double _Value)
		{
			return _Value * Rad2Deg;
		}

		public static double ConvertDegree2Radians(double _Value)
		{
			return _Value * Deg2Rad;
		}
	}
}
