/*
 * Turns a sequence of machine movements into chart segments, and gives each segment the geometry
 * needed for hit testing. CreateFromMovements walks the movements from an origin and uses
 * FindAxisValues to carry the current horizontal and vertical position from one movement to the
 * next. It builds an ArcSegment or a CircularMovementItem for each movement and records an error
 * for circular moves whose chord fails the radius check. Each segment's constructor lets the
 * subclass fill Points in BuildGeometry, appends the end point, and then works out a bounding box
 * over every point plus start/end extents. The protected helpers ClipToLine and IntersectsBoundary
 * give subclasses nearest-point and rectangle-crossing tests for straight pieces.
 */
using MeldeRix;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RenriLor;

namespace Charting
{
    /// <summary>
    /// Base for one drawable piece of a movement path. Subclasses supply the point list, the length
    /// and the hit tests, while the base keeps selection state, highlight settings and the extents
    /// computed once at construction.
    /// </summary>
    internal abstract class MovementSegment
    {
        /// <summary>
        /// These four extents come from the start and end points only, unlike bounds, so a curve
        /// that bulges beyond its endpoints can reach outside them.
        /// </summary>
        private float movementLeft;
        private float movementRight;
        private float movementBottom;
        private float movementTop;

        private bool isSelected;
        private HighlightSettings highlighting;
        private Movement move;
        private List<Point2d<float>> points;
        /// <summary>
        /// Box around every entry in Points, end point included; it is filled once in the
        /// constructor.
        /// </summary>
        protected MeldeRix.BoundingBoxf2D bounds;

        /// <summary>
        /// Set by subclasses through the protected setter; the base never computes it.
        /// </summary>
        private float length;

        public readonly Point2d<float> StartPoint;
        public readonly Point2d<float> EndPoint;

        /// <summary>
        /// Called from the base constructor after StartPoint and EndPoint are set but before any
        /// derived constructor body runs, so it must create and fill Points and may only rely on
        /// state the base has already set.
        /// </summary>
        protected abstract void BuildGeometry();
        internal abstract bool ContainsPoint(Point2d<float> centerPoint, float radius);
        internal abstract bool IntersectsRectangle(float minX, float maxX, float minY, float maxY);
        internal abstract Point2d<float> FindPointAtDistance(Point2d<float> point, ref float remainder, float tolerance);

        protected MovementSegment(Movement move, Point2d<float> startPoint, Point2d<float> endPoint)
        {
            this.Highlighting = new HighlightSettings();
            this.IsSelected = false;
            this.Move = move;
            this.EndPoint = new Point2d<float>(endPoint);
            this.StartPoint = new Point2d<float>(startPoint);
            this.BuildGeometry();
            // BuildGeometry must leave Points non-null or this Add throws; the end point is
            // appended here, so subclasses don't add it themselves.
            this.Points.Add(this.EndPoint);
            // Points holds at least the end point by now, so index 0 exists; seeding min and max
            // with it is why the loop starts at index 1.
            this.bounds = new BoundingBoxf2D(this.Points[0], this.Points[0]);
            int pointIndex = 1;
            while (pointIndex != this.Points.Count)
            {
                Point2d<float> point2d = this.Points[pointIndex];
                this.bounds.MinPoint.X = Math.Min(this.bounds.MinPoint.X, point2d.X);
                this.bounds.MinPoint.Y = Math.Min(this.bounds.MinPoint.Y, point2d.Y);
                this.bounds.MaxPoint.X = Math.Max(this.bounds.MaxPoint.X, point2d.X);
                this.bounds.MaxPoint.Y = Math.Max(this.bounds.MaxPoint.Y, point2d.Y);
                pointIndex += 1;
            }
            // Example: start (5, 2) and end (1, 7) give left 1, right 5, bottom 2 and top 7.
            this.MovementLeft = Math.Min(this.StartPoint.X, this.EndPoint.X);
            this.MovementRight = Math.Max(this.StartPoint.X, this.EndPoint.X);
            this.MovementBottom = Math.Min(this.StartPoint.Y, this.EndPoint.Y);
            this.MovementTop = Math.Max(this.StartPoint.Y, this.EndPoint.Y);
        }

        public float MovementLeft
        {
            get
            {
                return this.movementLeft;
            }
            private set
            {
                this.movementLeft = value;
            }
        }

        public float MovementRight
        {
            get
            {
                return this.movementRight;
            }
            private set
            {
                this.movementRight = value;
            }
        }

        public float MovementBottom
        {
            get
            {
                return this.movementBottom;
            }
            private set
            {
                this.movementBottom = value;
            }
        }

        public float MovementTop
        {
            get
            {
                return this.movementTop;
            }
            private set
            {
                this.movementTop = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
            }
        }        

        public HighlightSettings Highlighting
        {
            get
            {
                return this.highlighting;
            }
            set
            {
                this.highlighting = value;
            }
        }

        public Movement Move
        {
            get
            {
                return this.move;
            }
            private set
            {
                this.move = value;
            }
        }

        /// <summary>
        /// The list itself is handed out, so callers can change it; its last entry is the EndPoint
        /// appended by the constructor.
        /// </summary>
        public List<Point2d<float>> Points
        {
            get
            {
                return this.points;
            }
            protected set
            {
                this.points = value;
            }
        }

        public float Length
        {
            get
            {
                return this.length;
            }
            protected set
            {
                this.length = value;
            }
        }

        /// <summary>
        /// Supplies a tolerance read from embedded data, and passes remainder by reference so the
        /// overload's changes reach the caller.
        /// </summary>
        internal Point2d<float> FindPointAtDistance(Point2d<float> point, ref float remainder)
        {
            return this.FindPointAtDistance(point, ref remainder, EmbeddedBlob.ReadSingle(792));
        }

        /// <summary>
        /// Returns the point on the segment nearest targetPoint. That is the foot of the
        /// perpendicular from targetPoint when it lies within the segment's box, and otherwise
        /// whichever endpoint is closer.
        /// </summary>
        protected Point2d<float> ClipToLine(Point2d<float> startPoint, Point2d<float> endPoint, Point2d<float> targetPoint)
        {
            float minX = Math.Min(startPoint.X, endPoint.X);
            float maxX = Math.Max(startPoint.X, endPoint.X);
            float minY = Math.Min(startPoint.Y, endPoint.Y);
            float maxY = Math.Max(startPoint.Y, endPoint.Y);
            // Horizontal and vertical lines are handled apart because the general formula would
            // divide by zero, either in -1/slope or in the slope itself.
            if (startPoint.Y == endPoint.Y)
            {
                if (minX <= targetPoint.X && targetPoint.X <= maxX)
                    return new Point2d<float>(targetPoint.X, endPoint.Y);
                return this.GetNearestEndPoint(startPoint, endPoint, targetPoint);
            }
            if (startPoint.X == endPoint.X)
            {
                if (minY <= targetPoint.Y && targetPoint.Y <= maxY)
                    return new Point2d<float>(endPoint.X, targetPoint.Y);
                return this.GetNearestEndPoint(startPoint, endPoint, targetPoint);
            }
            // Example: start (0, 0), end (4, 4), target (0, 4) give slope 1, intercept 0, normal
            // slope -1 and normal intercept 4, so x = 4/2 = 2 and y = 2; (2, 2) is inside and
            // returned. A target of (10, 10) gives a foot of (10, 10), which is outside, so (4, 4)
            // is returned.
            float slope = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
            float yIntercept = startPoint.Y - slope * startPoint.X;
            float normalSlope = -1.0f / slope;
            float normalIntercept = targetPoint.Y - targetPoint.X * normalSlope;
            // Intersection of the segment's line with its normal through targetPoint, found by
            // setting the two line equations equal.
            float x = (normalIntercept - yIntercept) / (slope - normalSlope);
            float y = x * normalSlope + normalIntercept;
            bool insideX = minX <= x && x <= maxX;
            bool insideY = minY <= y && y <= maxY;
            // The foot lies on the line, so being inside the box means lying between the
            // endpoints, up to float rounding.
            if (insideX && insideY)
                return new Point2d<float>(x, y);
            return this.GetNearestEndPoint(startPoint, endPoint, targetPoint);
        }

        private Point2d<float> GetNearestEndPoint(Point2d<float> startPoint, Point2d<float> endPoint, Point2d<float> targetPoint)
        {
            float startDistanceSquared = GeometryHelper.DistanceSquared(startPoint, targetPoint);
            float endDistanceSquared = GeometryHelper.DistanceSquared(endPoint, targetPoint);
            // Ties go to the end point because the comparison is strict.
            return startDistanceSquared < endDistanceSquared ? new Point2d<float>(startPoint) : new Point2d<float>(endPoint);
        }

        /// <summary>
        /// True when the segment touches the axis-aligned box. An endpoint inside is enough;
        /// otherwise axis-aligned and sloped segments are tested separately.
        /// </summary>
        protected bool IntersectsBoundary(float minX, float maxX, float minY, float maxY, Point2d<float> startPoint, Point2d<float> endPoint)
        {
            bool startInside = GeometryHelper.IsPointInBounds(minX, maxX, minY, maxY, startPoint);
            bool endInside = GeometryHelper.IsPointInBounds(minX, maxX, minY, maxY, endPoint);
            if (startInside | endInside)
                return true;

            float slope, yIntercept;
            Point2d<float> edgeStart, edgeEnd;
            if (startPoint.Y == endPoint.Y)
            {
                float spanMin = Math.Min(startPoint.X, endPoint.X);
                float spanMax = Math.Max(startPoint.X, endPoint.X);
                bool insideY = minY <= endPoint.Y && endPoint.Y <= maxY;
                // With both endpoints outside and the row inside the box, the segment crosses only
                // if it spans the whole width. For box x 2..4, a segment from x 0 to 5 crosses,
                // while one from 3 to 6 never reaches here because 3 would be inside.
                bool crossesX = spanMin <= minX && maxX <= spanMax;
                return insideY && crossesX;
            }
            if (startPoint.X == endPoint.X)
            {
                float spanMin = Math.Min(startPoint.Y, endPoint.Y);
                float spanMax = Math.Max(startPoint.Y, endPoint.Y);
                bool insideX = minX <= endPoint.X && endPoint.X <= maxX;
                bool crossesY = spanMin <= minY && maxY <= spanMax;
                return insideX && crossesY;
            }
            slope = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
            // The intercept comes from endPoint; any point on the line gives the same value up to
            // rounding.
            yIntercept = endPoint.Y - slope * endPoint.X;
            // A line through the box crosses at least two of its four edges, so testing the left,
            // top and right edges in this order catches every such line.
            edgeStart = new Point2d<float>(minX, minY);
            edgeEnd = new Point2d<float>(minX, maxY);
            if (this.CrossesVerticalEdge(edgeStart, edgeEnd, slope, yIntercept))
                return true;
            edgeStart = new Point2d<float>(minX, maxY);
            edgeEnd = new Point2d<float>(maxX, maxY);
            if (this.CrossesHorizontalEdge(edgeStart, edgeEnd, slope, yIntercept))
                return true;
            edgeStart = new Point2d<float>(maxX, maxY);
            edgeEnd = new Point2d<float>(maxX, minY);
            if (this.CrossesVerticalEdge(edgeStart, edgeEnd, slope, yIntercept))
                return true;
            return false;    
        }

        private bool CrossesHorizontalEdge(Point2d<float> edgeStart, Point2d<float> edgeEnd, float slope, float yIntercept)
        {
            // Slope is never zero here because horizontal lines return earlier. Example: slope 2,
            // intercept 1 and an edge at y 5 give x 2.
            float x = (edgeStart.Y - yIntercept) / slope;
            float minX = Math.Min(edgeStart.X, edgeEnd.X);
            float maxX = Math.Max(edgeStart.X, edgeEnd.X);
            return minX <= x && x <= maxX;
        }

        private bool CrossesVerticalEdge(Point2d<float> edgeStart, Point2d<float> edgeEnd, float slope, float yIntercept)
        {
            float x = edgeStart.X;
            float minY = Math.Min(edgeStart.Y, edgeEnd.Y);
            float maxY = Math.Max(edgeStart.Y, edgeEnd.Y);
            // Example: an edge at x 3 with slope 2 and intercept 1 gives y 7, which must fall
            // within the edge's y range.
            float y = x * slope + yIntercept;
            return minY <= y && y <= maxY;
        }

        /// <summary>
        /// Builds segments end to end: each movement starts where the previous one ended, beginning
        /// at origin, and errors collects messages for rejected circular moves.
        /// </summary>
        internal static MovementSegment[] CreateFromMovements(Collection<Movement> movements, ObservablePoint origin, List<string> errors, string horizontalAxis, string verticalAxis)
        {
            float horizontal = origin.X;
            float vertical = origin.Y;
            // These two point objects are reused and changed on every pass; each segment gets them
            // through its constructor, which wraps them in new Point2d instances.
            Point2d<float> endPoint = new Point2d<float>();
            Point2d<float> startPoint = new Point2d<float>();
            List<MovementSegment> segments = new List<MovementSegment>(movements.Count);
            foreach (Movement movement in movements)
            {
                startPoint.X = horizontal;
                startPoint.Y = vertical;
                // Axes the movement doesn't list keep their previous value, so a move on one axis
                // leaves the other coordinate unchanged.
                MovementSegment.FindAxisValues(ref horizontal, ref vertical, movement.AxisSegments, horizontalAxis, verticalAxis);
                endPoint.X = horizontal;
                endPoint.Y = vertical;
                if (movement is CircularMovement)
                {
                    float radius = (float)((CircularMovement)movement).Radius;
                    // The squared chord length is compared with the squared radius scaled by a
                    // factor read from embedded data; a move that fails produces an error instead
                    // of a segment.
                    if (GeometryHelper.DistanceSquared(startPoint, endPoint) <= EmbeddedBlob.ReadSingle(884) * radius * radius)
                    {
                        // When both chart axes name the same axis an ArcSegment is made, otherwise
                        // a CircularMovementItem.
                        if (horizontalAxis == verticalAxis)
                            segments.Add(new ArcSegment(movement, startPoint, endPoint));
                        else
                            segments.Add(new CircularMovementItem(movement, startPoint, endPoint));
                    }
                    else
                    {
                        // The message alternates string-table text with the axis names, the start
                        // and end coordinates and the radius; the numbers use the current
                        // culture's format.
                        string[] parts = new string[15];
                        parts[0] = StringTable.ReadString(48);
                        parts[1] = horizontalAxis;
                        parts[2] = startPoint.X.ToString();
                        parts[3] = StringTable.ReadString(175);
                        parts[4] = verticalAxis;
                        parts[5] = startPoint.Y.ToString();
                        parts[6] = StringTable.ReadString(178);
                        parts[7] = horizontalAxis;
                        parts[8] = endPoint.X.ToString();
                        parts[9] = StringTable.ReadString(175);
                        parts[10] = verticalAxis;
                        parts[11] = endPoint.Y.ToString();
                        parts[12] = StringTable.ReadString(201);
                        parts[13] = radius.ToString();
                        parts[14] = StringTable.ReadString(220);
                        // No segment is added for this movement, but the position has already
                        // advanced. The next segment therefore still starts at this movement's
                        // end, and the returned array can be shorter than movements.
                        errors.Add(string.Concat(parts));
                    }
                }
                else
                {
                    // Every non-circular movement also becomes an ArcSegment.
                    segments.Add(new ArcSegment(movement, startPoint, endPoint));
                }
            }
            return segments.ToArray();
        }

        /// <summary>
        /// Later entries for the same axis overwrite earlier ones, and if horizontalAxis and
        /// verticalAxis name the same axis both coordinates get its value; EndValue is narrowed to
        /// float.
        /// </summary>
        private static void FindAxisValues(ref float horizontal, ref float vertical, IEnumerable<AxisSegment> segments, string horizontalAxis, string verticalAxis)
        {
            foreach (AxisSegment current in segments)
            {
                string axisName = current.Axis.Name;
                float value = (float)current.EndValue;
                if (axisName == horizontalAxis)
                {
                    horizontal = value;
                }
                if (axisName == verticalAxis)
                {
                    vertical = value;
                }
            }
        }
    }
}
