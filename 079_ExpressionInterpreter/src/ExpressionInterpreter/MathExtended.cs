/*
 * Degree-based wrappers over System.Math trigonometry. The forward functions turn degrees into
 * radians before the call, and the inverse ones turn the radian result into degrees, so
 * SinDegrees(30) is 0.5 and Atan2Degrees(1, -1) is 135.
 */
using System;

namespace ExpressionInterpreter
{
    static class MathExtended
    {
        /// <summary>
        /// π/180; the literal has more digits than a double holds and is rounded to the nearest
        /// double.
        /// </summary>
        public const double DEGREES_TO_RADIAN_FACTOR = 0.0174532925199432957692369076848861271111;
        /// <summary>
        /// 180/π, the inverse of the factor above.
        /// </summary>
        public const double RADIAN_TO_DEGREES_FACTOR = 57.29577951308232;

        public static double TanDegrees(double _Degrees)
        {
            return Math.Tan(_Degrees * DEGREES_TO_RADIAN_FACTOR);
        }

        public static double AtanDegrees(double _X)
        {
            return Math.Atan(_X) * RADIAN_TO_DEGREES_FACTOR;
        }

        public static double Atan2Degrees(double _Y, double _X)
        {
            return Math.Atan2(_Y, _X) * RADIAN_TO_DEGREES_FACTOR;
        }

        public static double SinDegrees(double _Degrees)
        {
            return Math.Sin(_Degrees * DEGREES_TO_RADIAN_FACTOR);
        }

        public static double AsinDegrees(double _X)
        {
            return Math.Asin(_X) * RADIAN_TO_DEGREES_FACTOR;
        }

        public static double CosDegrees(double _Degrees)
        {
            return Math.Cos(_Degrees * DEGREES_TO_RADIAN_FACTOR);
        }

        public static double AcosDegrees(double _X)
        {
            return Math.Acos(_X) * RADIAN_TO_DEGREES_FACTOR;
        }
    }
}
