/*
 * Static helpers shared by the graph layout and the move geometry: rounding to a grid or to text,
 * distances, pixel-to-scene vectors, clamping, range checks and circular-arc construction.
 */
using System;
using System.Globalization;
using MeldeRix;
using MeldeRix.Graphics.OpenGL;

namespace RenriLor
{
    class Miscs
    {
        internal static string RoundToString(float value, int digits)
        {
            // Invariant culture keeps a decimal point whatever the user's locale.
            value = (float)Math.Round(value, digits);
            return value.ToString(CultureInfo.InvariantCulture);
        }

        internal static float Distance(Point2d<float> first, Point2d<float> second)
        {
            var x = first.X - second.X;
            var y = first.Y - second.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }

        internal static float DistanceSq(Point2d<float> first, Point2d<float> second)
        {
            var x = first.X - second.X;
            var y = first.Y - second.Y;
            return x * x + y * y;
        }

        /// <summary>
        /// Snaps to the nearest multiple of the step, with Math.Round's default ties-to-even: 8
        /// with step 5 gives 10, and 12.5 gives 2.5, rounded to 2, so 10.
        /// </summary>
        internal static float Round(float value, float nextRoundingStep)
        {
            value /= nextRoundingStep;
            value = (float)Math.Round(value);
            value *= nextRoundingStep;
            return value;
        }

        internal static Point2d<float> WindowVecToOGLVec(int winX, int winY,
            double[] lastProjectionMatrix, double[] lastModelViewMatrix)
        {
            // Unprojecting the window origin as well and subtracting cancels the translation,
            // leaving only the scaled offset; Y is negated because window Y grows downward while
            // scene Y grows upward.
            var before = OpenGLUtilities.Point2dToPoint3d(winX, winY, 0, lastProjectionMatrix, lastModelViewMatrix);
            var null_point = OpenGLUtilities.Point2dToPoint3d(0, 0, 0, lastProjectionMatrix, lastModelViewMatrix);
            var h = before - null_point;

            return new Point2d<float>(h.X, -h.Y);
        }

        /// <summary>
        /// If the lower border exceeds the upper, the lower check wins.
        /// </summary>
        internal static void SetIntoBorder(ref float Value, float lowerBorder, float upperBorder)
        {
            if (Value < lowerBorder)
            {
                Value = lowerBorder;
            }
            else if (Value > upperBorder)
            {
                Value = upperBorder;
            }
        }

        internal static bool AreEqual(float f1, float f2, float epsilon)
        {
            // True only when the difference is strictly smaller than epsilon.
            return f1 - epsilon < f2 && f1 + epsilon > f2;
        }

        internal static bool ContainsPoint(float Left, float Right, float Bottom, float Top,
            Point2d<float> Point)
        {
            return Left <= Point.X && Point.X <= Right && Bottom <= Point.Y && Point.Y <= Top;
        }

        internal static Point2d<float> GetCenterFromPointsAndRadius(Point2d<float> from, Point2d<float> to, double radius,
            bool clockWise, bool longestArc)
        {
            // The centre lies on the chord's perpendicular bisector at sqrt(r^2 - (l/2)^2) from
            // the midpoint; this needs distinct points and a radius of at least half the chord.
            // Example: (0,0) to (8,0) with radius 5 gives midpoint (4,0), h 3 and normal (0,-1),
            // so the clockwise short-arc centre is (4,-3). longestArc and counter-clockwise each
            // flip the side, and together they cancel.
            float l = Distance(from, to);
            double hl = l * 0.5;
            float dx = to.X - from.X;
            float dy = to.Y - from.Y;

            float m_x = from.X + dx / 2;
            float m_y = from.Y + dy / 2;
            float h = (float)Math.Sqrt(radius * radius - hl * hl);

            //normalize (dx dy) 
            float nx = 0;
            float ny = 0;
            nx = dy / l;
            ny = -dx / l;

            if (longestArc)
            {
                //flip direction
                nx = -nx;
                ny = -ny;
            }

            if (!clockWise)
            {
                //flip direction
                nx = -nx;
                ny = -ny;
            }

            return new Point2d<float>(m_x + nx * h, m_y + ny * h);
        }

        internal static Point2d<float>[] GetPointsForCircularMove(Point2d<float> Start, Point2d<float> End,
            Point2d<float> CircleCenterPoint, int Steps, float ZcirclePlaneNormal)
        {
            var positions = new Point2d<float>[Steps];

            var Startv = new Vectorf(Start.X, Start.Y, 0);
            var Endv = new Vectorf(End.X, End.Y, 0);

            var arc = new MeldeRix.ArcInterpolator2(new MeldeRix.Frame(Startv, new MeldeRix.Quaternion(0, new MeldeRix.Vectorf(0, 0, 1))),
                new MeldeRix.Frame(Endv, new MeldeRix.Quaternion(0, new MeldeRix.Vectorf(0, 0, 1))),
                new Vectorf(CircleCenterPoint.X, CircleCenterPoint.Y, 0),
                new Vectorf(0, 0, ZcirclePlaneNormal));

            // Samples Steps positions at i/Steps, from 0 up to but excluding 1, so End is not
            // among them; only frame positions are used.
            for (int i = 0; i < Steps; i++)
            {
                float parameter = i / (float)Steps;
                var frame = arc.GetFrame(parameter);

                positions[i] = new Point2d<float>(frame.Position.X, frame.Position.Y);
            }

            return positions;
        }
    }
}
