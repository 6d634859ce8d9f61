/*
 * Interprets two touch paths as one combined pan, zoom and rotation. Index 0 of each smoother is
 * taken as the start and index 1 as the end. The change in the two fingers' midpoint, spacing and
 * angle becomes the gesture.
 */
using System;
using MeldeRix;
using System.Drawing;
using MeldeRix.Graphics.OpenGL;

namespace MeldeRix.Util {
    public class SimpleGestureInterpreter : IGestureInterpreter {
        public Gesture InterpretGesture(IPathSmoother smoother1, IPathSmoother smoother2) {
            Point beginning1 = smoother1.GetPosition(0);
            Point beginning2 = smoother2.GetPosition(0);
            Point end1 = smoother1.GetPosition(1);
            Point end2 = smoother2.GetPosition(1);

            // Integer division truncates the midpoint, so X values 3 and 6 give 4.
            Point beginningCenter = new Point();
            beginningCenter.X = (beginning1.X + beginning2.X) / 2;
            beginningCenter.Y = (beginning1.Y + beginning2.Y) / 2;

            Point endCenter = new Point();
            endCenter.X = (end1.X + end2.X) / 2;
            endCenter.Y = (end1.Y + end2.Y) / 2;

            float beginningDeltaX = (beginning1.X - beginning2.X);
            float beginningDeltaY = (beginning1.Y - beginning2.Y);
            float beginningDistance = (float)Math.Sqrt(beginningDeltaX * beginningDeltaX + beginningDeltaY * beginningDeltaY);

            float endDeltaX = (end1.X - end2.X);
            float endDeltaY = (end1.Y - end2.Y);
            float endDistance = (float)Math.Sqrt(endDeltaX * endDeltaX + endDeltaY * endDeltaY);

            // Fingers 100 apart that end up 200 apart give 2, and a starting spacing of zero gives
            // infinity or NaN.
            float scale = endDistance / beginningDistance;

            float beginningAngle = (float)Math.Atan2(beginningDeltaY, beginningDeltaX);
            float endAngle = (float)Math.Atan2(endDeltaY, endDeltaX);

            // The difference is in radians and is not wrapped, so crossing ±π gives values near
            // ±2π.
            float angleDifference = endAngle - beginningAngle;

            // The point is unprojected at depth 0.5 using the current OpenGL matrices and
            // viewport.
            return Gesture.CreatePanZoomRotationGesture(
                new Vector2f(endCenter.X, endCenter.Y),
                new Vector2f(beginningCenter.X, beginningCenter.Y), scale, 
                new Vector2f(beginningCenter.X, beginningCenter.Y), 
                OpenGLUtilities.Point2dToPoint3d(beginningCenter.X, beginningCenter.Y, .5f), angleDifference);
        }
    }
}
