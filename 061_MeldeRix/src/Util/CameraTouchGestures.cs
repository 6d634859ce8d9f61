/*
 * Turns two-finger touch input into camera changes. Each update feeds both pointer positions into
 * path smoothers and asks the gesture interpreter for pan, zoom and rotation. It applies the
 * allowed ones, in that order, to the current view and sets the view once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PointerInfo = MeldeRix.Graphics.OpenGL.GestureInterop.PointerInfo;
using MeldeRix.Graphics.OpenGL;

namespace MeldeRix.Util
{
    /// <summary>
    /// Handles touch gestures for modifying the camera view.
    /// </summary>
    public class CameraTouchGestures
    {
        private readonly Dictionary<uint, PointerInfo> pointers;
        private readonly OpenGLViewer viewer;
        private readonly IPathSmoother smoother1 = new SimplePathSmoother();
        private readonly IPathSmoother smoother2 = new SimplePathSmoother();

        public bool AllowPan { get; set; }
        public bool AllowZoom { get; set; }
        public bool AllowRotation { get; set; }

        private readonly IGestureInterpreter gestureInterpreter = new SimpleGestureInterpreter();

        public CameraTouchGestures(Dictionary<uint, PointerInfo> pointers, OpenGLViewer viewer)
        {
            this.pointers = pointers;
            this.viewer = viewer;

            AllowPan = AllowRotation = AllowZoom = true;
        }

        public void UpdateTouches()
        {
            // Requires at least two entries in pointers, since ElementAt throws otherwise; the
            // first two values in dictionary enumeration order are used.
            var pointer1 = pointers.Values.ElementAt(0);
            var pointer2 = pointers.Values.ElementAt(1);
            var point1 = viewer.PointToClient(new Point(pointer1.PixelLocationRaw.X, pointer1.PixelLocationRaw.Y));
            var point2 = viewer.PointToClient(new Point(pointer2.PixelLocationRaw.X, pointer2.PixelLocationRaw.Y));
            smoother1.PutPosition(point1);
            // smoother1 is always fed, but the gesture is interpreted only when smoother2's
            // PutPosition returns true.
            if (!smoother2.PutPosition(point2)) return;
            var g = gestureInterpreter.InterpretGesture(smoother1, smoother2);
            CameraView view = viewer.GetCameraView();

            if (g.Pan && AllowPan)
            {
                view = view.PanGlobal(g.PanFrom, g.PanTo);
            }
            if (g.Zoom && AllowZoom)
            {
                view = view.ZoomToPosition(g.ZoomFactor, g.ZoomPosition);
            }
            if (g.Rotate && AllowRotation)
            {
                // Converts radians to degrees, so π/2 gives 90, and passes the result as the third
                // rotation angle.
                view = view.Rotate(g.RotationCenter, 0, 0, g.RotationAngleRadians/(float) System.Math.PI*180.0f);
            }
            viewer.SetCameraView(view);
        }

        /// <summary>
        /// Clears both smoothing paths so the next gesture does not continue from the previous
        /// one's positions.
        /// </summary>
        public void EndGesture()
        {
            smoother1.Reset();
            smoother2.Reset();
        }
    }
}
