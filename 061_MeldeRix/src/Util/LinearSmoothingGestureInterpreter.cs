/*
 * Turns the positions of two smoothed inputs into pan, zoom and rotation gestures.
 * InterpretGesture compares each input's positions at offsets 0 and -1 against MovementThreshold.
 * Once either input moves far enough, or a gesture is already under way, it averages the first
 * SmoothingScope positions of each smoother and builds a gesture from those averages and the
 * previous ones. The averages are kept between calls, and only Reset ends a gesture and clears
 * them; until then every call goes on building gestures.
 */
using System;
using System.Drawing;
using MeldeRix.Graphics.OpenGL;

namespace MeldeRix.Util
{
    /// <summary>
    /// A gesture interpreter that uses the linear path smoother on both inputs and generates linear movements.
    /// </summary>
    class LinearSmoothingGestureInterpreter : IGestureInterpreter
    {
        /// <summary>
        /// These hold the averages from the previous call. Point.Empty means no previous value, so
        /// a real average at (0,0) is treated the same way.
        /// </summary>
        private Point smoothedPosition1 = Point.Empty;
        private Point smoothedPosition2 = Point.Empty;

        /// <summary>
        /// The movement threshold.
        /// Defaults to 100 pixels.
        /// Each input has to travel at least this amount before the interpreter considers a gesture activated.
        /// </summary>
        public double MovementThreshold
        {
            get { return this.movementThreshold; }
            set { this.movementThreshold = value; }
        }

        /// <summary>
        /// The depth of the smooth.
        /// Defaults to 60 points.
        /// </summary>
        public int SmoothingScope
        {
            get { return this.smoothingScope; }
            set { this.smoothingScope = value; }
        }

        /// <summary>
        /// Set once movement crosses the threshold. Only Reset clears it, so later calls keep
        /// building gestures even without movement.
        /// </summary>
        private bool isInGesture;
        private double movementThreshold;
        private int smoothingScope;

        /// <summary>
        /// Instantiates a new LinearSmoothingGestureInterpreter with the default parameters.
        /// </summary>
        public LinearSmoothingGestureInterpreter()
            : this(100.0f, 60)
        {
        }

        /// <summary>
        /// Instantiates a new LinearSmoothingGestureInterpreter.
        /// </summary>
        public LinearSmoothingGestureInterpreter(double movementThreshold, int smoothingScope)
        {
            MovementThreshold = movementThreshold;
            SmoothingScope = smoothingScope;
        }

        public Gesture InterpretGesture(IPathSmoother smoother1, IPathSmoother smoother2)
        {
            var p1 = smoother1.GetPosition(0);
            var p2 = smoother2.GetPosition(0);
            var p1old = smoother1.GetPosition(-1);
            var p2old = smoother2.GetPosition(-1);

            // Either input moving at least MovementThreshold between positions -1 and 0 starts a
            // gesture. With the default of 100, a step of 60 right and 80 down (length 100)
            // counts.
            bool inputMove1 = Math.Abs(GetPointDistance(p1, p1old)) >= MovementThreshold;
            bool inputMove2 = Math.Abs(GetPointDistance(p2, p2old)) >= MovementThreshold;

            if (inputMove1 || inputMove2 || isInGesture)
            {
                isInGesture = true;
                // On the first call of a gesture, the previous point is the smoother's position 1.
                // After that, it is the average stored by the previous call.
                Point current1 = smoothedPosition1 == Point.Empty ? smoother1.GetPosition(1) : smoothedPosition1;
                Point current2 = smoothedPosition2 == Point.Empty ? smoother2.GetPosition(1) : smoothedPosition2;

                Point avg1 = GetAveragePoint(smoother1);
                Point avg2 = GetAveragePoint(smoother2);

                smoothedPosition1 = avg1;
                smoothedPosition2 = avg2;

                return CreateGestureFromPoints(avg1, avg2, current1, current2);
            }
            return null;
        }

        public void Reset()
        {
            isInGesture = false;
            smoothedPosition1 = Point.Empty;
            smoothedPosition2 = Point.Empty;
        }

        private Gesture CreateGestureFromPoints(Point p1, Point p2, Point p1old, Point p2old)
        {
            // Centers use integer halves, so inputs at X 1 and X 2 give a center X of 1.
            Point center = new Point();
            center.X = (p1.X + p2.X) / 2;
            center.Y = (p1.Y + p2.Y) / 2;

            Point centerOld = new Point();
            centerOld.X = (p1old.X + p2old.X) / 2;
            centerOld.Y = (p1old.Y + p2old.Y) / 2;

            // distance between the two inputs
            float distance = p1.X - p2.X;
            float distanceY = p1.Y - p2.Y;
            // This is the length of the vector from input 2 to input 1; averages (3,4) and (0,0)
            // give 5.
            float stackDistance = (float) Math.Sqrt(distance * distance + distanceY * distanceY);

            // distance of the two inputs' last positions
            float distanceOld = p1old.X - p2old.X;
            float distanceYold = p1old.Y - p2old.Y;
            float stackDistanceOld = (float) Math.Sqrt(distanceOld * distanceOld + distanceYold * distanceYold);

            // Old distance over new distance: inputs moving apart give less than 1, so old 10 and
            // new 20 gives 0.5. Coinciding current points give a float division by zero, which
            // yields infinity or NaN.
            float zoom = stackDistanceOld / stackDistance;
            
            float angle = (float) Math.Atan2(distanceY, distance);
            float angleOld = (float) Math.Atan2(distanceYold, distanceOld);
            // The old angle minus the new one, in radians, both from Atan2 of the vector from
            // input 2 to input 1.
            float rot = angleOld - angle;

            return Gesture.CreatePanZoomRotationGesture(new Vector2f(centerOld.X, centerOld.Y), new Vector2f(center.X, center.Y), zoom, new Vector2f(center.X, center.Y), OpenGLUtilities.Point2dToPoint3d(center.X, center.Y, 0.5f), rot);
        }
        
        private Point GetAveragePoint(IPathSmoother smoother)
        {
            Point avg = Point.Empty;
            // Sums positions 0 to SmoothingScope-1. A scope of 0 makes the integer division below
            // throw DivideByZeroException.
            for (int i = 0; i < smoothingScope; i++)
            {
                Point p = smoother.GetPosition(i);
                avg.X += p.X;
                avg.Y += p.Y;
            }
            // Integer division truncates toward zero, so an X sum of 7 with a scope of 2 gives 3.
            avg.X /= smoothingScope;
            avg.Y /= smoothingScope;
            return avg;
        }

        private double GetPointDistance(Point point1, Point point2)
        {
            Vector2d vec1 = new Vector2d(point1.X, point1.Y);
            Vector2d vec2 = new Vector2d(point2.X, point2.Y);
            Vector2d diff = vec1 - vec2;
            return diff.Length;
        }
    }    
}
