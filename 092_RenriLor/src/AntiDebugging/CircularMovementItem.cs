using System;
using System.Collections.Generic;
using MeldeRix;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace AntiDebugging
{
    /// <summary>
    /// Circular segment of a movement: the arc through start and end with the move's radius,
    /// direction and arc choice, sampled into Points. Tested against points by its distance to the
    /// centre and against rectangles chord by chord.
    /// </summary>
    class CircularMovementItem : MovementSegment
    {
        public CircularMovementItem(Movement movement, Point2d<float> startPoint, Point2d<float> endPoint) : base(movement, startPoint, endPoint)
        {
        }

        public Point2d<float> CircleCenterPoint { get; private set; }

        public float Radius { get; private set; }

        protected override void BuildGeometry()
        {
            CircularMovement circularMovement = (CircularMovement)Move;
            bool isClockwise = circularMovement.Direction == EnumCircularDirection.Clockwise;
            bool isLongestArc = circularMovement.ArcGenerationType == EnumArcGenerationType.LongestArc;
            Radius = (float)circularMovement.Radius;
            CircleCenterPoint = GeometryHelper.ComputeCircleIntersection(StartPoint, EndPoint, circularMovement.Radius, isClockwise, isLongestArc);
            double startAngle = Math.Atan2(StartPoint.Y - CircleCenterPoint.Y, StartPoint.X - CircleCenterPoint.X);
            double endAngle = Math.Atan2(EndPoint.Y - CircleCenterPoint.Y, EndPoint.X - CircleCenterPoint.X);
            // Both angles lie in (-pi, pi], so the difference can stand for either arc; the arc
            // choice of the move picks the longer or the shorter one.
            double arcAngle = Math.Abs(startAngle - endAngle);
            if (isLongestArc)
                arcAngle = Math.Max(arcAngle, 2 * Math.PI - arcAngle);
            else
                arcAngle = Math.Min(arcAngle, 2 * Math.PI - arcAngle);
            Length = (float)(arcAngle * Radius);
            // The number of samples keeps the chord error at 1e-5 whatever the radius.
            int pointCount = Radius > 1e-5 ? (int)Math.Abs(Math.Ceiling(1.0 / Math.Acos(1 - 1e-5 / Radius))) : 1;
            // The sign of the plane normal keeps the direction of the move.
            float normalZ = isClockwise ? -1 : 1;
            Points = new List<Point2d<float>>(GeometryHelper.SampleArcPoints(StartPoint, EndPoint, CircleCenterPoint, pointCount, normalZ));
        }

        internal override bool ContainsPoint(Point2d<float> point, float tolerance)
        {
            if (!GeometryHelper.IsWithinRange(GeometryHelper.Distance(CircleCenterPoint, point), Radius, tolerance))
                return false;
            if (GeometryHelper.Distance(StartPoint, point) <= tolerance || GeometryHelper.Distance(EndPoint, point) <= tolerance)
                return true;
            // The point must also lie within the arc's own span, measured from the start in the
            // direction of the move.
            double startAngle = Math.Atan2(StartPoint.Y - CircleCenterPoint.Y, StartPoint.X - CircleCenterPoint.X);
            double pointAngle = Math.Atan2(point.Y - CircleCenterPoint.Y, point.X - CircleCenterPoint.X);
            double delta = pointAngle - startAngle;
            if (((CircularMovement)Move).Direction == EnumCircularDirection.Clockwise)
                delta = -delta;
            if (delta < 0)
                delta += 2 * Math.PI;
            return delta * Radius <= Length;
        }

        /// <summary>
        /// Returns the closest point of the sampled arc only when it beats the current best squared
        /// distance, and then lowers minDistance; otherwise null. Far arcs (point outside the box
        /// widened by tolerance and both the box and every corner farther than the best distance) are
        /// skipped.
        /// </summary>
        internal override Point2d<float> FindPointAtDistance(Point2d<float> point, ref float minDistance, float tolerance)
        {
            Point2d<float> lowerLeft = new Point2d<float>(bounds.MinPoint.X, bounds.MinPoint.Y);
            Point2d<float> upperLeft = new Point2d<float>(bounds.MinPoint.X, bounds.MaxPoint.Y);
            Point2d<float> lowerRight = new Point2d<float>(bounds.MaxPoint.X, bounds.MinPoint.Y);
            Point2d<float> upperRight = new Point2d<float>(bounds.MaxPoint.X, bounds.MaxPoint.Y);
            float boxDx = Math.Max(Math.Max(lowerLeft.X - point.X, point.X - lowerRight.X), 0f);
            float boxDy = Math.Max(Math.Max(lowerLeft.Y - point.Y, point.Y - upperLeft.Y), 0f);
            if (!GeometryHelper.IsPointInBounds(lowerLeft.X - tolerance, lowerRight.X + tolerance, lowerLeft.Y - tolerance, upperLeft.Y + tolerance, point) &&
                GeometryHelper.DistanceSquared(lowerLeft, point) > minDistance &&
                GeometryHelper.DistanceSquared(upperLeft, point) > minDistance &&
                GeometryHelper.DistanceSquared(lowerRight, point) > minDistance &&
                GeometryHelper.DistanceSquared(upperRight, point) > minDistance &&
                boxDx * boxDx + boxDy * boxDy > minDistance)
                return null;
            Point2d<float> nearest = null;
            for (int i = 0; i < Points.Count - 1; i++)
            {
                Point2d<float> candidate = ClipToLine(Points[i], Points[i + 1], point);
                float distance = GeometryHelper.DistanceSquared(candidate, point);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearest = candidate;
                }
            }
            return nearest;
        }

        internal override bool IntersectsRectangle(float minX, float maxX, float minY, float maxY)
        {
            if (Points.Count == 1)
                return GeometryHelper.IsPointInBounds(minX, maxX, minY, maxY, EndPoint);
            for (int i = 0; i < Points.Count - 1; i++)
            {
                Point2d<float> first = Points[i];
                Point2d<float> second = Points[i + 1];
                // A chord whose own box misses the rectangle is skipped before the exact test.
                if (Math.Min(first.X, second.X) > maxX || Math.Max(first.X, second.X) < minX || Math.Max(first.Y, second.Y) < minY || Math.Min(first.Y, second.Y) > maxY)
                    continue;
                if (IntersectsBoundary(minX, maxX, minY, maxY, first, second))
                    return true;
            }
            return false;
        }
    }
}
