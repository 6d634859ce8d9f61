/*
 * Provides hit testing for a movement segment, treating it as the straight span from StartPoint to
 * EndPoint. BuildGeometry runs first and records values on the segment. The limits that
 * SelfHolder006, MaxXAccessor, InstanceHolder109 and MaxYAccessor read back are what ContainsPoint
 * and IntersectsRectangle use for their quick bounds checks. FindPointAtDistance lowers a minimum
 * passed by ref, so one variable can carry the best squared distance across calls on several
 * segments.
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
using System.Windows.Media;
using OpenTK.Graphics.OpenGL;
using MeldeRix;
namespace AntiDebugging
{
    partial class ArcSegment : MovementSegment
    {
        public ArcSegment(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement movement, MeldeRix.Point2d<float> startPoint, MeldeRix.Point2d<float> endPoint) : base(movement, startPoint, endPoint)
        {
        }
        protected override void BuildGeometry()
        {
            // The straight-line distance between the endpoints is passed to SelfHolder084 together
            // with this segment.
            SelfHolder084.Invoke(this, GeometryHelper.Distance(EndPoint, StartPoint));
            ArcLengthAccessor.Invoke(this, Token111.Invoke(EmbeddedBlob.ReadInt32(976)));
            SelfHolder131.Call(SelfHolder110.Invoke(this), StartPoint);
        }
        internal override bool ContainsPoint(MeldeRix.Point2d<float> point, float tolerance)
        {
            bool result;
            // This is the result when the point fails the bounds step.
            result = EmbeddedBlob.ReadInt32(980) != 0;
            int insideX;
            // If the first comparison fails, insideX takes a raw EmbeddedBlob integer. Otherwise
            // it is 1 or 0, depending on whether the upper-limit test matches another EmbeddedBlob
            // integer.
            insideX = !(SelfHolder006.Invoke(this) - tolerance <= Token079.Call(point)) ? EmbeddedBlob.ReadInt32(988) : (!(Token079.Call(point) <= MaxXAccessor.Invoke(this) + tolerance) ? 1 : 0) == EmbeddedBlob.ReadInt32(984) ? 1 : 0;
            bool insideY;
            insideY = (!(InstanceHolder109.Invoke(this) - tolerance <= Token063.Call(point)) ? EmbeddedBlob.ReadInt32(996) : (!(Token063.Call(point) <= MaxYAccessor.Invoke(this) + tolerance) ? 1 : 0) == EmbeddedBlob.ReadInt32(992) ? 1 : 0) != 0;
            // The flags are combined as integers with bitwise AND, so the projection test runs
            // only when they share a set bit.
            if ((insideX & (insideY ? 1 : 0)) != 0)
            {
                float deltaX;
                deltaX = Token079.Call(EndPoint) - Token079.Call(StartPoint);
                float deltaY;
                deltaY = Token063.Call(EndPoint) - Token063.Call(StartPoint);
                MeldeRix.Point2d<float> direction;
                direction = PointBuilder.Invoke(deltaX, deltaY);
                MeldeRix.Point2d<float> offset;
                // Worked example: start (0,0), end (10,0) and point (5,0.05) give direction (10,0)
                // and offset (5,0.05).
                offset = PointBuilder.Invoke(Token079.Call(point) - Token079.Call(StartPoint), Token063.Call(point) - Token063.Call(StartPoint));
                // Continuing the example, the projection is (5,0), so the squared gap is 0.0025,
                // which is compared with a tolerance of 0.1 squared (0.01). Comparing squares
                // avoids a square root.
                result = (!(GeometryHelper.DistanceSquared(ProjectOnto(offset, direction), offset) <= tolerance * tolerance) ? 1 : 0) == EmbeddedBlob.ReadInt32(1000);
            }
            return result;
        }
        /// <summary>
        /// Projects vector onto direction by scaling the components of InstanceHolder023's result
        /// by dot divided by lengthSquared. With vector (3,4) and direction (2,0), dot is 6,
        /// lengthSquared is 4 and factor is 1.5, giving (3,0). A zero direction, which happens when
        /// start equals end, divides by zero and yields NaN or infinity.
        /// </summary>
        private MeldeRix.Point2d<float> ProjectOnto(MeldeRix.Point2d<float> vector, MeldeRix.Point2d<float> direction)
        {
            MeldeRix.Point2d<float> projection;
            projection = InstanceHolder023.Invoke(direction);
            float dot;
            dot = Token079.Call(vector) * Token079.Call(direction) + Token063.Call(vector) * Token063.Call(direction);
            float lengthSquared;
            lengthSquared = Token079.Call(direction) * Token079.Call(direction) + Token063.Call(direction) * Token063.Call(direction);
            float factor;
            factor = dot / lengthSquared;
            Token047.Call(projection, Token079.Call(projection) * factor);
            MeldeRix.Point2d<float> target;
            target = projection;
            SelfHolder102.Call(target, Token063.Call(target) * factor);
            return projection;
        }
        /// <summary>
        /// minDistance must already hold a squared distance, because it is compared with
        /// DistanceSquared. A tie returns null and leaves minDistance unchanged, as does a larger
        /// distance.
        /// </summary>
        internal override MeldeRix.Point2d<float> FindPointAtDistance(MeldeRix.Point2d<float> point, ref float minDistance, float tolerance)
        {
            MeldeRix.Point2d<float> nearest;
            nearest = ClipToLine(StartPoint, EndPoint, point);
            float distance;
            distance = GeometryHelper.DistanceSquared(point, nearest);
            if (distance < minDistance)
            {
                minDistance = distance;
                return nearest;
            }
            return null;
        }
        internal override bool IntersectsRectangle(float minX, float maxX, float minY, float maxY)
        {
            int outside;
            // These comparisons check whether the segment's limits overlap the rectangle. With
            // limits 0 to 10 and minX 20, MaxXAccessor (10) is below minX, so outside takes the
            // EmbeddedBlob integer.
            if (!(SelfHolder006.Invoke(this) > maxX) && !(MaxXAccessor.Invoke(this) < minX) && !(MaxYAccessor.Invoke(this) < minY))
            {
                outside = InstanceHolder109.Invoke(this) > maxY ? 1 : 0;
            }
            else
            {
                outside = EmbeddedBlob.ReadInt32(1004);
            }
            if (outside != 0)
            {
                return EmbeddedBlob.ReadInt32(1008) != 0;
            }
            // Only segments whose limits overlap the rectangle reach the exact endpoint test.
            return IntersectsBoundary(minX, maxX, minY, maxY, StartPoint, EndPoint);
        }
    }
}
