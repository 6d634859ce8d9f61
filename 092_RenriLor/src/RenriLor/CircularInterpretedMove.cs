/*
 * Models a circular move between two points. It rebuilds the circle center from the movement's
 * radius, direction and arc type, measures the arc length, and samples the arc into the Points
 * list. The hit tests then work either on the exact circle (IntersectsPoint, using
 * CircleCenterPoint, Radius and Length) or on the sampled polyline (GetNearestPoint and
 * IntersectsRectangle). Those tests read the values that CalculateMoveData stores.
 */
using MeldeRix;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace RenriLor
{
    internal class CircularInterpretedMove : InterpretedMove
    {
        public Point2d<float> CircleCenterPoint { get; private  set; }
        public float Radius { get; private set; }

        public CircularInterpretedMove(Movement Move, Point2d<float> StartPoint, Point2d<float> EndPoint)
            : base(Move, StartPoint, EndPoint)
        {

        }


        protected override void CalculateMoveData()
        {
            // The cast throws if Move is not a CircularMovement, so this class expects only
            // circular movements.
            CircularMovement CMove = (CircularMovement)Move;
            bool Clockwise = (CMove.Direction == EnumCircularDirection.CW);
            bool IsMajorArc = (CMove.ArcGenerationType == EnumArcGenerationType.MajorArc);
            Radius = (float)CMove.Radius;


            CircleCenterPoint = Miscs.GetCenterFromPointsAndRadius(StartPoint, EndPoint, CMove.Radius, Clockwise, IsMajorArc);
            // Atan2 gives each angle in (-π, π], measured around the computed center.
            double StartAngle = Math.Atan2(StartPoint.Y - CircleCenterPoint.Y, StartPoint.X - CircleCenterPoint.X);
            double EndAngle = Math.Atan2(EndPoint.Y - CircleCenterPoint.Y, EndPoint.X - CircleCenterPoint.X);

            // Example: a start angle of π/2 and an end angle of 0 give π/2. A minor arc keeps π/2,
            // while a major arc takes 2π - π/2 = 3π/2.
            double ArcAngle = Math.Abs(StartAngle - EndAngle);
            if (IsMajorArc)
                ArcAngle = Math.Max(ArcAngle, 2 * Math.PI - ArcAngle);
            else
                ArcAngle = Math.Min(ArcAngle, 2 * Math.PI - ArcAngle);

            // Example: radius 2 on a minor arc of π/2 gives a length of about 3.14.
            Length = (float)(ArcAngle * Radius);

            // The sample count depends only on the radius. For radius 1, acos(1 - 1e-5) ≈ 0.00447,
            // so 1/0.00447 ≈ 223.6 rounds up to 224. Radii at or below 1e-5 get a single point.
            int PointsToCreate = Radius > 1e-5 ? (int)Math.Abs(Math.Ceiling(1.0 / Math.Acos(1 - 1e-5 / Radius))) : 1;

            //To keep the direction
            float factor = 1;
            if (Clockwise)
                factor = -1;
            Point2d<float>[] pntsToAdd = Miscs.GetPointsForCircularMove(StartPoint, EndPoint, CircleCenterPoint, PointsToCreate, factor);
            Points = new System.Collections.Generic.List<Point2d<float>>(pntsToAdd);
        }

        internal override bool IntersectsPoint(Point2d<float> Point, float Tolerance)
        {
            // A point is rejected unless its distance from the center matches the radius within
            // the tolerance.
            if (!Miscs.AreEqual(Miscs.Distance(this.CircleCenterPoint, Point), Radius, Tolerance))
                return false;
            if (Miscs.Distance(StartPoint, Point) <= Tolerance || Miscs.Distance(EndPoint, Point) <= Tolerance)
                return true;
            double StartAngle = Math.Atan2(StartPoint.Y - CircleCenterPoint.Y, StartPoint.X - CircleCenterPoint.X);
            double PointAngle = Math.Atan2(Point.Y - CircleCenterPoint.Y, Point.X - CircleCenterPoint.X);
            // Delta is the angle swept from the start in the direction of travel. It is negated
            // for clockwise moves, and adding 2π once brings it into [0, 2π). Example:
            // counter-clockwise, start angle 0, point angle -π/2 gives 3π/2. With radius 1 and
            // length π/2, 3π/2 exceeds the length, so the result is false.
            double Delta = PointAngle - StartAngle;
            if (((CircularMovement)Move).Direction == EnumCircularDirection.CW)
                Delta = -Delta;
            if (Delta < 0)
                Delta += 2 * Math.PI;
            return Delta * Radius <= Length;
        }


        internal override Point2d<float> GetNearestPoint(Point2d<float> to, ref float shortestDistanceSqr, float tolerance)
        {
            //If the bounding box isn't near the to point, than return null.
            Vector2f LowerLeftVector = new Vector2f(bbox.LowerLeft.X, bbox.LowerLeft.Y);
            Vector2f LowerRightVector = new Vector2f(bbox.LowerLeft.X, bbox.UpperRight.Y);
            Vector2f UpperLeftVector = new Vector2f(bbox.UpperRight.X, bbox.LowerLeft.Y);
            Vector2f UpperRightVector = new Vector2f(bbox.UpperRight.X, bbox.UpperRight.Y);
            // BoxDx and BoxDy are the gaps from the point to the box along each axis, zero when
            // the point lies within that span. The sum of their squares is the squared distance to
            // the box.
            float BoxDx = Math.Max(Math.Max(LowerLeftVector.X - to.X, to.X - UpperLeftVector.X), 0f);
            float BoxDy = Math.Max(Math.Max(LowerLeftVector.Y - to.Y, to.Y - LowerRightVector.Y), 0f);

            // Returns null only when the point lies outside the box grown by tolerance and both the
            // box and every corner are farther than the best distance so far.
            if (!Miscs.ContainsPoint(LowerLeftVector.X - tolerance, UpperLeftVector.X + tolerance, LowerLeftVector.Y - tolerance, LowerRightVector.Y + tolerance, to) &&
                 Miscs.DistanceSq(LowerLeftVector, to) > shortestDistanceSqr &&
                 Miscs.DistanceSq(LowerRightVector, to) > shortestDistanceSqr &&
                 Miscs.DistanceSq(UpperLeftVector, to) > shortestDistanceSqr && 
                 Miscs.DistanceSq(UpperRightVector, to) > shortestDistanceSqr &&
                 BoxDx * BoxDx + BoxDy * BoxDy > shortestDistanceSqr)
                return null;

            Point2d<float> NearestPoint = null;
            // The arc is treated as the polyline through Points, and each segment is checked.
            for (int i = 0; i < Points.Count - 1; i++)
            {
                //Check all the points
                Point2d<float> NearestPnt = GetNearestPointToLine(Points[i], Points[i + 1], to);

                float Dist = Miscs.DistanceSq(NearestPnt, to);
                // shortestDistanceSqr is shared with the caller, so it only shrinks. The method
                // returns null when no segment beats the distance passed in.
                if (Dist < shortestDistanceSqr)
                {
                    shortestDistanceSqr = Dist;
                    NearestPoint = NearestPnt;
                }
            }

            return NearestPoint;
        }

        /// <summary>
        /// A single sampled point falls back to testing EndPoint.
        /// </summary>
        internal override bool IntersectsRectangle(float Left, float Right, float Bottom, float Top)
        {
            //If there's only 1 point - check if it's inside
            if (Points.Count == 1)
                return Miscs.ContainsPoint(Left, Right, Bottom, Top, this.EndPoint); 

            //Else check the line
            for (int i = 0; i < Points.Count - 1; i++)
            {
                //Fast check for intersection
                Point2d<float> Point1 = Points[i];
                Point2d<float> Point2 = Points[i + 1];
                //Create the bounding boxes of 2 points
                float LinePointsLeft = Math.Min(Point1.X, Point2.X);
                float LinePointsRight = Math.Max(Point1.X, Point2.X);
                float LinePointsBottom = Math.Min(Point1.Y, Point2.Y);
                float LinePointsTop = Math.Max(Point1.Y, Point2.Y);
                // Segments whose own bounding box misses the rectangle are skipped before the
                // exact line test.
                if (LinePointsLeft > Right || LinePointsRight < Left || LinePointsTop < Bottom || LinePointsBottom > Top)
                    continue;

                if (LineIntersectsRectangle(Left, Right, Bottom, Top, Point1, Point2))
                    return true;
            }

            return false;
        }
    }
}
