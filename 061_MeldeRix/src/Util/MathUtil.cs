/*
 * Angle constants plus tolerance-based equality and greater-than tests for double and float.
 */
using System;

namespace MeldeRix.Util
{
	public static class MathUtil
	{
		/// <summary>
		/// π, 2π and π/2, then degree-to-radian and radian-to-degree factors.
		/// </summary>
		public const double MW_PI   =	3.14159265358979323846;
		public const double MW_2PI  =	6.28318530717958647692;
		public const double MW_PI_2 =	1.57079632679489661923;
		public const double MW_D2R  =	0.0174532925199432958;
		public const double MW_R2D  =	57.2957795130823208768;

		/// <summary>
		/// Strict test: IsEq(1.0, 1.05, 0.1) is true, but a difference exactly equal to the
		/// tolerance is not.
		/// </summary>
		public static bool IsEq(double a, double b, double tolerance)
		{
			return Math.Abs(a - b) < tolerance;
		}
		
		public static bool IsNotEq(double a, double b, double tolerance)
		{
			return !IsEq(a, b, tolerance);
		}
		
		/// <summary>
		/// Epsilon is the smallest positive double, so this holds only when a - b is exactly zero.
		/// </summary>
		public static bool IsEq(double a, double b)
		{
			return Math.Abs(a - b) < double.Epsilon;
		}
		
		public static bool IsNotEq(double a, double b)
		{
			return !IsEq(a, b);
		}
		
		public static bool IsEq(float a, float b, float tolerance)
		{
			return Math.Abs(a - b) < tolerance;
		}
		
		public static bool IsNotEq(float a, float b, float tolerance)
		{
			return !IsEq(a, b, tolerance);
		}
		
		public static bool IsEq(float a, float b)
		{
			return Math.Abs(a - b) < float.Epsilon;
		}
		
		public static bool IsNotEq(float a, float b)
		{
			return !IsEq(a, b);
		}
		
		public static bool IsGt(double a, double b, double tolerance)
		{
			return a > b + tolerance;
		}
		
		/// <summary>
		/// b + double.Epsilon rounds back to b for b = 1.0, so away from zero this acts as plain a
		/// &gt; b.
		/// </summary>
		public static bool IsGt(double a, double b)
		{
			return a > b + double.Epsilon;
		}
		
		public static bool IsGt(float a, float b, float tolerance)
		{
			return a > b + tolerance;
		}
		
		public static bool IsGt(float a, float b)
		{
			return a > b + float.Epsilon;
		}
	}
}
