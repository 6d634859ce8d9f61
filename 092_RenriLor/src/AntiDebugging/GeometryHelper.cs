/*
 * Static helpers for points in the plane: distances, rounding, snapping, clamping and range tests,
 * plus constructions built on a chord and on an arc interpolator. Every point helper reads the two
 * components of each point through Token079 and Token063. ArcSegment relies on Distance and
 * DistanceSquared. Screen2World and ComputePerpendicular both pass a window position, a depth and
 * two double arrays to Token002. Many constants and boolean results are read from EmbeddedBlob
 * rather than written as literals.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data;
using AntiDebugging;
using mwGeometricalDefines;
using mwToolpathDefines;
using Obnotec.ISIS.ISOAnalyzer.Classes;
using System.Windows.Forms.Integration;
using Obnotec.ISIS.ISOAnalyzer.UI.Controls.TextEditor;
using CADCAMInterface;
using OpenTK.Graphics.OpenGL;
using MeldeRix;
namespace AntiDebugging
{
    class GeometryHelper
    {
        public GeometryHelper()
        {
        }
        internal static string FormatRounded(float value, int decimals)
        {
            value = (float)Token013.Invoke(value, decimals);
            // The value is rounded first with Token013, so the formatting step only sees the
            // already-rounded float.
            return Token022.Invoke(ref value, Token106.Invoke());
        }
        internal static float Distance(MeldeRix.Point2d<float> first, MeldeRix.Point2d<float> second)
        {
            float deltaX;
            deltaX = Token079.Call(first) - Token079.Call(second);
            float deltaY;
            deltaY = Token063.Call(first) - Token063.Call(second);
            // This uses the same sum of squares as DistanceSquared, passed through Token048 and
            // narrowed to float. For example, the points (0,0) and (3,4) give a sum of 25.
            return (float)Token048.Invoke(deltaX * deltaX + deltaY * deltaY);
        }
        internal static float DistanceSquared(MeldeRix.Point2d<float> first, MeldeRix.Point2d<float> second)
        {
            float deltaX;
            deltaX = Token079.Call(first) - Token079.Call(second);
            float deltaY;
            deltaY = Token063.Call(first) - Token063.Call(second);
            return deltaX * deltaX + deltaY * deltaY;
        }
        /// <summary>
        /// The value is scaled into step units, passed through SelfHolder112, and scaled back. With
        /// value 7.3 and step 0.5, SelfHolder112 receives 14.6. A step of 0 produces an infinite or
        /// NaN quotient.
        /// </summary>
        internal static float SnapToStep(float value, float step)
        {
            value /= step;
            value = (float)SelfHolder112.Invoke(value);
            value *= step;
            return value;
        }
        /// <summary>
        /// World point of a window position at the given depth, through the given matrices.
        /// </summary>
        internal static MeldeRix.Vectorf Screen2World(int x, int y, float depth, double[] firstMatrix, double[] secondMatrix)
        {
            return Token002.Invoke(x, y, depth, firstMatrix, secondMatrix);
        }
        /// <summary>
        /// The given window position and a second position read from EmbeddedBlob are both mapped
        /// through Token002. The two resulting vectors are combined with SelfHolder101, and the
        /// point is built from Token058 and the negated FloatMin value of that result.
        /// </summary>
        internal static MeldeRix.Point2d<float> ComputePerpendicular(int index1, int index2, double[] values1, double[] values2)
        {
            MeldeRix.Vectorf first;
            first = Token002.Invoke(index1, index2, EmbeddedBlob.ReadSingle(1012), values1, values2);
            MeldeRix.Vectorf second;
            second = Token002.Invoke(EmbeddedBlob.ReadInt32(1016), EmbeddedBlob.ReadInt32(1020), EmbeddedBlob.ReadSingle(1024), values1, values2);
            MeldeRix.Vectorf cross;
            cross = SelfHolder101.Invoke(first, second);
            return PointBuilder.Invoke(Token058.Call(cross), -FloatMin.Call(cross));
        }
        /// <summary>
        /// A value already within range is left unchanged. If min exceeds max, a value below min
        /// becomes min without ever being checked against max. For example, -2 with range 0 to 5
        /// becomes 0.
        /// </summary>
        internal static void ClampValue(ref float value, float min, float max)
        {
            if (value < min)
            {
                value = min;
                return;
            }
            if (value > max)
            {
                value = max;
                return;
            }
        }
        /// <summary>
        /// Both bounds are strict. With value 5, range 1 and target 6, the first test passes (4
        /// &lt; 6), but 6 &gt; 6 is false. A target at or below value − range gets the EmbeddedBlob
        /// result.
        /// </summary>
        internal static bool IsWithinRange(float value, float target, float range)
        {
            if (value - range < target)
            {
                return value + range > target;
            }
            return EmbeddedBlob.ReadInt32(1028) != 0;
        }
        internal static bool IsPointInBounds(float minX, float maxX, float minY, float maxY, MeldeRix.Point2d<float> point)
        {
            // Both bounds are inclusive, so a point lying exactly on an edge passes these
            // comparisons.
            if (minX <= Token079.Call(point) && Token079.Call(point) <= maxX)
            {
                if (minY <= Token063.Call(point))
                {
                    return (!(Token063.Call(point) <= maxY) ? 1 : 0) == EmbeddedBlob.ReadInt32(1032);
                }
            }
            return EmbeddedBlob.ReadInt32(1036) != 0;
        }
        /// <summary>
        /// The chord is taken from start to end, and a base point is found by dividing the chord
        /// delta by EmbeddedBlob values. From there the result moves along the chord's unit normal
        /// by the Token048 result of radius squared minus the scaled distance squared. If start
        /// equals end, distance is 0 and the division fails. A radius smaller than the scaled
        /// distance makes the Token048 argument negative.
        /// </summary>
        internal static MeldeRix.Point2d<float> ComputeCircleIntersection(MeldeRix.Point2d<float> start, MeldeRix.Point2d<float> end, double radius, bool isClockwise, bool invert)
        {
            float distance;
            distance = Distance(start, end);
            double halfDistance;
            halfDistance = EmbeddedBlob.ReadDouble(1040) * distance;
            float deltaX;
            deltaX = Token079.Call(end) - Token079.Call(start);
            float deltaY;
            deltaY = Token063.Call(end) - Token063.Call(start);
            float midX;
            midX = Token079.Call(start) + deltaX / EmbeddedBlob.ReadSingle(1048);
            float midY;
            midY = Token063.Call(start) + deltaY / EmbeddedBlob.ReadSingle(1052);
            float offset;
            offset = (float)Token048.Invoke(radius * radius - halfDistance * halfDistance);
            float normalX;
            normalX = EmbeddedBlob.ReadSingle(1056);
            float normalY;
            normalY = EmbeddedBlob.ReadSingle(1060);
            // The normal begins as (deltaY, −deltaX) divided by the chord length. For the chord
            // from (0,0) to (4,0), this gives (0,−1).
            normalX = deltaY / distance;
            normalY = -deltaX / distance;
            // There are two independent sign flips, so invert combined with a counter-clockwise
            // arc cancels out, and the normal keeps its starting direction.
            if (invert)
            {
                normalX = -normalX;
                normalY = -normalY;
            }
            if (!isClockwise)
            {
                normalX = -normalX;
                normalY = -normalY;
            }
            return PointBuilder.Invoke(midX + normalX * offset, midY + normalY * offset);
        }
        /// <summary>
        /// The sampling parameter is index / count, which stays below 1 for every visited index
        /// because index &lt; count. Slots the loop does not visit stay null. A count of zero
        /// allocates an empty array, and a negative count throws OverflowException.
        /// </summary>
        internal static MeldeRix.Point2d<float>[] SampleArcPoints(MeldeRix.Point2d<float> start, MeldeRix.Point2d<float> end, MeldeRix.Point2d<float> center, int count, float normalZ)
        {
            MeldeRix.Point2d<float>[] points;
            points = new MeldeRix.Point2d<float>[count];
            MeldeRix.Vectorf startVector;
            startVector = Token059.Invoke(Token079.Call(start), Token063.Call(start), EmbeddedBlob.ReadSingle(1064));
            MeldeRix.Vectorf endVector;
            endVector = Token059.Invoke(Token079.Call(end), Token063.Call(end), EmbeddedBlob.ReadSingle(1068));
            MeldeRix.ArcInterpolator2 interpolator;
            // The start and end are lifted to three components and each is combined through
            // SelfHolder034 with a scaled constant vector. The centre and a vector whose last
            // component is normalZ complete the interpolator's inputs.
            interpolator = ArcInterpolatorFactory.Invoke(SelfHolder034.Invoke(startVector, SelfHolder127.Invoke(EmbeddedBlob.ReadSingle(1072), Token059.Invoke(EmbeddedBlob.ReadSingle(1076), EmbeddedBlob.ReadSingle(1080), EmbeddedBlob.ReadSingle(1084)))), SelfHolder034.Invoke(endVector, SelfHolder127.Invoke(EmbeddedBlob.ReadSingle(1088), Token059.Invoke(EmbeddedBlob.ReadSingle(1092), EmbeddedBlob.ReadSingle(1096), EmbeddedBlob.ReadSingle(1100)))), Token059.Invoke(Token079.Call(center), Token063.Call(center), EmbeddedBlob.ReadSingle(1104)), Token059.Invoke(EmbeddedBlob.ReadSingle(1108), EmbeddedBlob.ReadSingle(1112), normalZ));
            for (int index = EmbeddedBlob.ReadInt32(1116); index < count; index += EmbeddedBlob.ReadInt32(1120))
            {
                float parameter;
                parameter = index / (float)count;
                MeldeRix.Frame frame;
                frame = InstanceHolder091.Call(interpolator, parameter);
                // The samples keep the two components of the frame vector in order, whereas
                // ComputePerpendicular negates the second one.
                points[index] = PointBuilder.Invoke(Token058.Call(InstanceHolder032.Call(frame)), FloatMin.Call(InstanceHolder032.Call(frame)));
            }
            return points;
        }
    }
}
