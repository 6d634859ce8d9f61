/*
 * Represents a straight movement between its start and end points, with point, rectangle and
 * nearest-point tests built on the base class geometry.
 */
using MeldeRix;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace RenriLor
{
    class LinearInterpretedMove : InterpretedMove
    {
        #region Constructors

        public LinearInterpretedMove(Movement Move, Point2d<float> StartPoint, Point2d<float> EndPoint)
            : base(Move, StartPoint, EndPoint)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called from the base constructor; adds only StartPoint because the base appends
        /// EndPoint, giving exactly two points.
        /// </summary>
        protected override void CalculateMoveData()
        {
            Length = Miscs.Distance(EndPoint, StartPoint);
            Points = new System.Collections.Generic.List<Point2d<float>>(2);
            Points.Add(StartPoint);
        }

        internal override bool IntersectsPoint(Point2d<float> Point, float Tolerance)
        {
            bool intersects = false;
            // Cheap rejection: the start-to-end extent grown by Tolerance on every side.
            bool containsX = MovementLeft - Tolerance <= Point.X && Point.X <= MovementRight + Tolerance;
            bool containsY = MovementBottom - Tolerance <= Point.Y && Point.Y <= MovementTop + Tolerance;
            if (containsX && containsY)
            {
                // Direction of the segment, not unit length; Projection divides by its squared
                // length. Example: segment (0,0)-(10,0), point (5,1), tolerance 2 projects to
                // (5,0), distance squared 1 <= 4, so it hits.
                float x = EndPoint.X - StartPoint.X; //(x,y) is vector
                float y = EndPoint.Y - StartPoint.Y;
                var normalizedVector = new Point2d<float>(x, y);
                var pointCentric = new Point2d<float>(Point.X - StartPoint.X, Point.Y - StartPoint.Y);

                var distance2 = Miscs.DistanceSq(Projection(pointCentric, normalizedVector), pointCentric);
                intersects = distance2 <= Tolerance * Tolerance;
            }

            return intersects;
        }

        private Point2d<float> Projection(Point2d<float> From, Point2d<float> Along)
        {
            var res = new Point2d<float>(Along);
            float dotProduct = From.X * Along.X + From.Y * Along.Y;
            float alongSq = Along.X * Along.X + Along.Y * Along.Y;
            float P = dotProduct / (alongSq);
            res.X *= P;
            res.Y *= P;
            return res;
        }

        /// <summary>
        /// tolerance is not used. Returns null unless this move is strictly closer than
        /// shortestDistanceSqr, which it then lowers, so callers can carry one running minimum
        /// across many moves.
        /// </summary>
        internal override Point2d<float> GetNearestPoint(Point2d<float> to, ref float shortestDistanceSqr, float tolerance)
        {
            Point2d<float> ret = GetNearestPointToLine(this.StartPoint, this.EndPoint, to);
            float dist2 = Miscs.DistanceSq(to, ret);
            if (dist2 < shortestDistanceSqr)
            {
                shortestDistanceSqr = dist2;
                return ret;
            }
            return null;
        }

        internal override bool IntersectsRectangle(float Left, float Right, float Bottom, float Top)
        {
            // The extent test rejects rectangles the segment cannot reach before the exact edge
            // tests run.
            if (MovementLeft > Right || MovementRight < Left || MovementTop < Bottom || MovementBottom > Top)
            {
                return false;
            }

            return LineIntersectsRectangle(Left, Right, Bottom, Top, StartPoint, EndPoint);
        }

        #endregion
    }
}
