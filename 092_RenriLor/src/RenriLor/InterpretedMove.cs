/*
 * Turns a sequence of machine movements into 2D segments and arcs in the plane of two named axes,
 * and gives them the geometry used for picking. CalculateInterpretedMoves tracks each axis's last
 * value, starting at the machine home position, and builds one interpreted move per movement; it
 * records circular moves whose radius cannot reach their end as failures. Each constructor gets
 * the subclass's Points and Length through CalculateMoveData, appends the end point, and derives a
 * bounding box and the straight start-to-end extent. Subclasses build their hit tests on
 * GetNearestPointToLine and LineIntersectsRectangle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MeldeRix;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace RenriLor
{
    abstract class InterpretedMove
    {
        #region Fields

        /// <summary>
        /// Box around all entries of Points, which for arcs can reach beyond the start-to-end
        /// extent in MovementLeft to MovementTop.
        /// </summary>
        protected MeldeRix.BoundingBoxf2D bbox;

        #endregion

        #region Constructors

        protected InterpretedMove(Movement move, Point2d<float> startPoint, Point2d<float> endPoint)
        {
            Highlighting = new MoveHighlighting();
            IsSelected = false;

            Move = move;
            // New instances are built instead of keeping the arguments, because
            // CalculateInterpretedMoves overwrites the same start and end objects for every
            // movement.
            EndPoint = new Point2d<float>(endPoint);
            StartPoint = new Point2d<float>(startPoint);

            // CalculateMoveData runs before any derived constructor body and must leave Points
            // holding at least one point and not yet EndPoint, so the box below can be seeded from
            // Points[0] and Points[1].
            CalculateMoveData();
            Points.Add(EndPoint);

            bbox = new MeldeRix.BoundingBoxf2D(Points[0], Points[1]);
            for (int i = 2; i != Points.Count; i++)
            {
                var p = Points[i];
                bbox.LowerLeft.X = Math.Min(bbox.LowerLeft.X, p.X);
                bbox.LowerLeft.Y = Math.Min(bbox.LowerLeft.Y, p.Y);
                bbox.UpperRight.X = Math.Max(bbox.UpperRight.X, p.X);
                bbox.UpperRight.Y = Math.Max(bbox.UpperRight.Y, p.Y);
            }

            // Extent of the straight start-to-end line only, used for quick rejection in hit
            // tests.
            MovementLeft = Math.Min(StartPoint.X, EndPoint.X);
            MovementRight = Math.Max(StartPoint.X, EndPoint.X);
            MovementBottom = Math.Min(StartPoint.Y, EndPoint.Y);
            MovementTop = Math.Max(StartPoint.Y, EndPoint.Y);
        }

        #endregion

        #region Properties

        public Movement Move { get; private set; }

        public List<Point2d<float>> Points { get; protected set; }

        public readonly Point2d<float> StartPoint;
        public readonly Point2d<float> EndPoint;

        public float Length { get; protected set; }

        public float MovementLeft { get; private set; }
        public float MovementRight { get; private set; }
        public float MovementBottom { get; private set; }
        public float MovementTop { get; private set; }

        public bool IsSelected { get; set; }

        public MoveHighlighting Highlighting { get; set; }

        #endregion

        #region Methods

        internal Point2d<float> GetNearestPoint(Point2d<float> to, ref float shortestDistanceSqr)
        {
            return GetNearestPoint(to, ref shortestDistanceSqr, 0f);
        }

        /// <summary>
        /// Works on any segment passed in; the parameters shadow the members of the same names.
        /// Horizontal and vertical segments come first because the general case divides by the X
        /// difference and by the gradient.
        /// </summary>
        protected Point2d<float> GetNearestPointToLine(Point2d<float> StartPoint, Point2d<float> EndPoint, Point2d<float> to)
        {
            float MovementLeft = Math.Min(StartPoint.X, EndPoint.X);
            float MovementRight = Math.Max(StartPoint.X, EndPoint.X);
            float MovementBottom = Math.Min(StartPoint.Y, EndPoint.Y);
            float MovementTop = Math.Max(StartPoint.Y, EndPoint.Y);

            if (StartPoint.Y == EndPoint.Y)
            {
                if (MovementLeft <= to.X && to.X <= MovementRight)
                {
                    return new Point2d<float>(to.X, EndPoint.Y);
                }
                return CloserOfStartAndEnd(StartPoint, EndPoint, to);
            }
            else if (StartPoint.X == EndPoint.X)
            {
                if (MovementBottom <= to.Y && to.Y <= MovementTop)
                {
                    return new Point2d<float>(EndPoint.X, to.Y);
                }
                return CloserOfStartAndEnd(StartPoint, EndPoint, to);
            }

            // General case: intersect y = gradient*x + b with the perpendicular through to.
            // Example: segment (0,0)-(2,2) and to (2,0) give gradient 1, b 0, otherGradient -1,
            // otherB 2, so the foot is (1,1), inside the extent and returned.
            float gradient = (EndPoint.Y - StartPoint.Y) / (EndPoint.X - StartPoint.X);
            float b = StartPoint.Y - gradient * StartPoint.X;

            float otherGradient = -1 / gradient;
            float otherB = to.Y - to.X * otherGradient;

            float xValue = (otherB - b) / (gradient - otherGradient);
            float yValue = xValue * otherGradient + otherB;

            bool xIntersectsMovement = MovementLeft <= xValue && xValue <= MovementRight;
            bool yIntersectsMovement = MovementBottom <= yValue && yValue <= MovementTop;

            if (xIntersectsMovement && yIntersectsMovement)
            {
                return new Point2d<float>(xValue, yValue);
            }
            // A foot outside the segment means the nearest point is an endpoint.
            return CloserOfStartAndEnd(StartPoint, EndPoint, to);
        }

        private Point2d<float> CloserOfStartAndEnd(Point2d<float> StartPoint, Point2d<float> EndPoint, Point2d<float> to)
        {
            float disToStart = Miscs.DistanceSq(StartPoint, to);
            float disToEnd = Miscs.DistanceSq(EndPoint, to);
            // Compares squared distances, which order the same as distances; a tie returns
            // EndPoint.
            if (disToStart < disToEnd)
            {
                return new Point2d<float>(StartPoint);
            }
            return new Point2d<float>(EndPoint);
        }

        /// <summary>
        /// Bounds are inclusive. An endpoint inside settles it; otherwise both endpoints are
        /// outside, so a crossing segment must enter and leave through edges.
        /// </summary>
        protected bool LineIntersectsRectangle(float Left, float Right, float Bottom, float Top,
            Point2d<float> StartPoint, Point2d<float> EndPoint)
        {
            bool IntersectionPoint1 = Miscs.ContainsPoint(Left, Right, Bottom, Top, StartPoint);
            bool IntersectionPoint2 = Miscs.ContainsPoint(Left, Right, Bottom, Top, EndPoint);
            if (IntersectionPoint1 || IntersectionPoint2)
            {
                return true;
            }

            if (StartPoint.Y == EndPoint.Y) //if the line is horizontal
            {
                float MovementLeft = Math.Min(StartPoint.X, EndPoint.X);
                float MovementRight = Math.Max(StartPoint.X, EndPoint.X);

                // Both endpoints are outside and the Y is in range, so the segment crosses only if
                // it spans the full width, one end on each side.
                bool MovementIntersectY = Bottom <= EndPoint.Y && EndPoint.Y <= Top;
                bool MovementIntersectX = MovementLeft <= Left && Right <= MovementRight;

                return MovementIntersectY && MovementIntersectX;
            }
            else if (StartPoint.X == EndPoint.X) //if the line is vertical
            {
                float MovementBottom = Math.Min(StartPoint.Y, EndPoint.Y);
                float MovementTop = Math.Max(StartPoint.Y, EndPoint.Y);

                bool MovementIntersectX = Left <= EndPoint.X && EndPoint.X <= Right;
                // Same reasoning as the horizontal case: the segment must span the full height.
                bool MovementIntersectY = MovementBottom <= Bottom && Top <= MovementTop;

                return MovementIntersectX && MovementIntersectY;
            }

            //line is y = gradient * x + b
            //therefore: x = (y-b)/gradient and: y = gradient*x + b
            float gradient = (EndPoint.Y - StartPoint.Y) / (EndPoint.X - StartPoint.X);
            // The edge tests below use the infinite line through both points. Left, top and right
            // suffice for a line through the rectangle, since it passes two distinct edges and at
            // most one is the bottom.
            float b = EndPoint.Y - gradient * EndPoint.X;

            Point2d<float> lineBegin;
            Point2d<float> lineEnd;

            //intersection with left line
            lineBegin = new Point2d<float>(Left, Bottom);
            lineEnd = new Point2d<float>(Left, Top);
            if (IntersectsVerticalLine(lineBegin, lineEnd, gradient, b))
            {
                return true;
            }

            //intersection with upper line
            lineBegin = new Point2d<float>(Left, Top);
            lineEnd = new Point2d<float>(Right, Top);
            if (IntersectHorizontalLine(lineBegin, lineEnd, gradient, b))
            {
                return true;
            }

            //instersection with right line
            lineBegin = new Point2d<float>(Right, Top);
            lineEnd = new Point2d<float>(Right, Bottom);
            if (IntersectsVerticalLine(lineBegin, lineEnd, gradient, b))
            {
                return true;
            }

            return false;
        }

        private bool IntersectHorizontalLine(Point2d<float> lineBegin, Point2d<float> lineEnd, float Gradient, float b)
        {
            // Gradient is nonzero here because horizontal segments returned earlier.
            float x = (lineBegin.Y - b) / Gradient; //where the line intersects with the given horizontal line
            float LeftBoundary = Math.Min(lineBegin.X, lineEnd.X);
            float RightBoundary = Math.Max(lineBegin.X, lineEnd.X);
            return LeftBoundary <= x && x <= RightBoundary;
        }

        private bool IntersectsVerticalLine(Point2d<float> lineBegin, Point2d<float> lineEnd, float Gradient, float b)
        {
            float y = lineBegin.X * Gradient + b;
            float BottomBoundary = Math.Min(lineBegin.Y, lineEnd.Y);
            float TopBoundary = Math.Max(lineBegin.Y, lineEnd.Y);
            return BottomBoundary <= y && y <= TopBoundary;
        }

        protected abstract void CalculateMoveData();

        internal abstract bool IntersectsPoint(Point2d<float> Point, float Tolerance);
        internal abstract bool IntersectsRectangle(float Left, float Right, float Bottom, float Top);

        /// <summary>
        /// As LinearInterpretedMove implements it, a point is returned and shortestDistanceSqr
        /// lowered only when this move comes closer than the value passed in; otherwise null.
        /// </summary>
        internal abstract Point2d<float> GetNearestPoint(Point2d<float> to, ref float shortestDistanceSqr,
            float tolerance);

        /// <summary>
        /// Each movement starts where the previous one ended, beginning at MachineHomePosition; an
        /// axis absent from a movement keeps its last value. A circular move is kept only if its
        /// chord fits the diameter: distance squared at most 4*radius squared. Example: radius 5
        /// from (0,0) to (8,6) gives 100 &lt;= 100 and is kept; to (9,6) gives 117, is recorded and
        /// skipped, yet the next move starts at (9,6) because the values are already updated.
        /// </summary>
        internal static InterpretedMove[] CalculateInterpretedMoves(Collection<Movement> ISISMoves,
            ObservablePoint MachineHomePosition, List<string> FailedMovements, string HorizontalAxisName,
            string VerticalAxisName)
        {
            float LastHorizontalValue = MachineHomePosition.X;
            float LastVerticalValue = MachineHomePosition.Y;

            Point2d<float> end = new Point2d<float>();
            Point2d<float> start = new Point2d<float>();
            var moves = new List<InterpretedMove>(ISISMoves.Count);
            foreach (var Move in ISISMoves)
            {
                start.X = LastHorizontalValue;
                start.Y = LastVerticalValue;

                GetAxisValues(ref LastHorizontalValue, ref LastVerticalValue, Move.AxisSegments, HorizontalAxisName,
                    VerticalAxisName);

                end.X = LastHorizontalValue;
                end.Y = LastVerticalValue;

                if (Move is CircularMovement)
                {
                    float radius = (float)((CircularMovement)Move).Radius;
                    if (Miscs.DistanceSq(start, end) <= 4 * radius * radius)
                    {
                        // With one name for both axes, both coordinates come from the same segment
                        // value, so the move is drawn as a straight segment.
                        if (HorizontalAxisName.Equals(VerticalAxisName))
                        {
                            moves.Add(new LinearInterpretedMove(Move, start, end));
                        }
                        else
                        {
                            moves.Add(new CircularInterpretedMove(Move, start, end));
                        }
                    }
                    else
                    {
                        string msg = "Invalid CircularMovement! The radius is too small." +
                                     "\nStartPoint: " + HorizontalAxisName + start.X + " " + VerticalAxisName +
                                     start.Y +
                                     "\nEndPoint: " + HorizontalAxisName + end.X + " " + VerticalAxisName + end.Y +
                                     "\nRadius: " + radius +
                                     "\nThe Movement will be ignored.";

                        FailedMovements.Add(msg);
                    }
                }
                else
                {
                    moves.Add(new LinearInterpretedMove(Move, start, end));
                }
            }

            return moves.ToArray();
        }

        private static void GetAxisValues(ref float LastHorizontalValue, ref float LastVerticalValue,
            IEnumerable<AxisSegment> AxisSegments, string HorizontalAxisName, string VerticalAxisName)
        {
            // Two separate ifs, so a segment sets both coordinates when the names match; when
            // several segments name one axis, the last wins.
            foreach (AxisSegment Segment in AxisSegments)
            {
                string name = Segment.Axis.Name;
                float value = (float)Segment.EndValue;
                if (name.Equals(HorizontalAxisName))
                {
                    LastHorizontalValue = value;
                }
                if (name.Equals(VerticalAxisName))
                {
                    LastVerticalValue = value;
                }
            }
        }

        #endregion
    }
}
