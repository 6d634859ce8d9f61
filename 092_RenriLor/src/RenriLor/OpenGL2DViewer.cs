/*
 * Sets up an OpenGL viewer for flat 2D viewing with right-button panning, Ctrl+left-drag zooming,
 * wheel zooming and zoom helpers that queue animated zoom steps. Every zoom path first checks the
 * camera's virtual width and height against two fixed limits. Zooming in stops once either value
 * falls below the lower limit, and zooming out stops once either exceeds the upper one. Ctrl-drag
 * zoom does not touch the camera itself; it adds vertical mouse deltas to the TrajectoryViewer
 * passed to the constructor. The centre-zoom methods pick a target window point and hand it to the
 * camera animator as a command.
 */
using System;
using System.IO;
using System.Windows.Forms;

using MeldeRix;
using MeldeRix.Extensions.GraphicsHelper;
using MeldeRix.Graphics.CameraAnimation;
using MeldeRix.Graphics.OpenGL;
using MeldeRix.Util;

namespace RenriLor
{
    /// <summary>
    /// This OpenGLViewer has custom mouse interactions. Zooming is disabled for smaller/larger values than limits.
    /// </summary>
    class OpenGL2DViewer : OpenGLViewer
    {
        /// <summary>
        /// If this lower than 0.01, the viewer says strange things about MeldeRix Error/Bugs.
        /// Theses Bugs are caused because the <see cref="OpenGLViewer"/> will fail to scale objects correctly.
        /// </summary>
        private const float VirtualDepthLimit = 0.01f;
        /// <summary>
        /// Upper bound on the absolute virtual width and height; ZoomedTooFar compares against it,
        /// so zooming out is refused once either value exceeds it.
        /// </summary>
        private const float VirtualHeightLimit = 100000000;

        /// <summary>
        /// Built once from an embedded resource; the Cursor getter returns it, while values
        /// assigned through the setter go to the base control.
        /// </summary>
        private Cursor c = new Cursor(new MemoryStream(Resources.TransparentCursor, false));

        public OpenGL2DViewer(TrajectoryViewer tViewer)
        {
            this.MousePickingArea = MousePickingAreaEnum.SMALL;
            this.MouseRotationScale = 0.4f;

            this.ShowCheckerboard = false;
            this.ShowCoordinateSystem = false;
            this.ShowGnomon = false;
            this.GesturesEnabled = true;

            this.SetAllowedGestures(true, true, false);
            this.SetCameraMode(CameraModeCommand.CameraModes.PAN, false);

            // Clearing the default mouse-move mappings first leaves right-button drag as the only
            // built-in move interaction, so left-button drags are free for the Ctrl-zoom handler
            // wired up below.
            this.InteractionsOnMouseMove.Clear();
            this.InteractionsOnMouseMove.Add(
                new MouseMoveInteraction { RightButtonPressed = true },
                CurrentMouseMode.PAN);

            InitCustomMouseMove(tViewer);
        }

        public void PublicDoOpenGL()
        {
            DoOpenGL(false, null);
        }

        public override Cursor Cursor
        {
            get => c;
            set => base.Cursor = value;
        }

        /// <summary>
        /// Applies none of the settings of the public constructor, so an instance made this way
        /// keeps the base viewer's defaults and has no Ctrl-drag zoom.
        /// </summary>
        internal OpenGL2DViewer(object defaultConstructorForAsyncInitFunctionPurpose)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MouseWheelRedirector.Active = true;
        }

        /// <summary>
        /// True when either visible virtual extent is below 0.01 in absolute value; for example, a
        /// width of 0.008 blocks further zoom-in even if the height is still large.
        /// </summary>
        private bool ZoomedTooDeep()
        {
            CameraView cameraView = GetCameraView();
            return Math.Abs(cameraView.GetVirtualWidth()) < VirtualDepthLimit ||
                   Math.Abs(cameraView.GetVirtualHeight()) < VirtualDepthLimit;
        }

        private bool ZoomedTooFar()
        {
            CameraView cameraView = GetCameraView();
            return Math.Abs(cameraView.GetVirtualWidth()) > VirtualHeightLimit ||
                   Math.Abs(cameraView.GetVirtualHeight()) > VirtualHeightLimit;
        }

        /// <summary>
        /// A positive delta (wheel up) is dropped when ZoomedTooDeep, and a negative one when
        /// ZoomedTooFar; every other event, including a zero delta, reaches the base handler, which
        /// performs the actual zoom.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            bool zoomIn = e.Delta > 0;
            bool zoomOut = e.Delta < 0;

            bool preventZoom = false;

            if (zoomIn && ZoomedTooDeep())
            {
                preventZoom = true;
            }

            if (zoomOut && ZoomedTooFar())
            {
                preventZoom = true;
            }

            if (preventZoom is false)
            {
                base.OnMouseWheel(e);
            }
        }

        internal void PublicCleanup()
        {
            Cleanup();
        }

        /// <summary>
        /// The last position lives in locals captured by both handlers, so it persists between
        /// events. MouseDown resets it so each drag is measured from where the button went down;
        /// the starting values use the size at construction time.
        /// </summary>
        private void InitCustomMouseMove(TrajectoryViewer tViewer)
        {
            int lastMouseX = this.Width / 2;
            int lastMouseY = this.Height / 2;
            this.MouseDown += (s, e) =>
            {
                lastMouseX = e.Location.X;
                lastMouseY = e.Location.Y;
            };

            this.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left && IsCtrlPressed())
                {
                    int newMouseX = e.Location.X;
                    int newMouseY = e.Location.Y;

                    // Deltas are old minus new, so dragging upward gives a positive Y delta:
                    // moving from Y 200 to 190 yields +10, which counts as zoom-in and adds 10 to
                    // ZoomFactorControl.
                    int xValueMousePositions = lastMouseX - newMouseX;
                    int yValueMousePositions = lastMouseY - newMouseY;

                    // Mostly horizontal movement returns before the stored position is updated, so
                    // the delta keeps growing from the same start until the vertical part
                    // dominates.
                    if (Math.Abs(xValueMousePositions) > Math.Abs(yValueMousePositions))
                    {
                        return;
                    }

                    // zoom in
                    bool zoomIn = yValueMousePositions > 0;

                    // Zoom Out
                    bool zoomOut = yValueMousePositions < 0;

                    // Each direction is blocked only at its own limit, so at the deep limit the
                    // user can still drag downward to zoom out. The same signed delta is added in
                    // both branches.
                    if (zoomIn && !ZoomedTooDeep())
                    {
                        tViewer.ZoomFactorControl += yValueMousePositions;
                    }

                    if (zoomOut && !ZoomedTooFar())
                    {
                        tViewer.ZoomFactorControl += yValueMousePositions;
                    }
                    lastMouseY = newMouseY;
                    lastMouseX = newMouseX;
                }
            };
        }

        internal bool IsCtrlPressed()
        {
            return (Control.ModifierKeys & Keys.Control) == Keys.Control;
        }

        /// <summary>
        /// This method determines where to zoom in perspect to the center.
        /// </summary>
        private Vector2f GetWindowCoordsOfCenter(int x, int y, int Width, int Height, double[] LastProjectionMatrix, double[] LastModelViewMatrix)
        {
            // Calculate the local coords of the borders in the LocalCoordinateSystem
            Vectorf LocalBoundaryOriginCoords = OpenGLUtilities.Point2dToPoint3d(x, y, 0, LastProjectionMatrix, LastModelViewMatrix);
            // Unprojects the two opposite window corners at depth 0 to get the visible area in
            // local coordinates.
            Vectorf LocalBoundaryMaxCoords = OpenGLUtilities.Point2dToPoint3d(Width, Height, 0, LastProjectionMatrix, LastModelViewMatrix);

            var DeltaLocalX = LocalBoundaryMaxCoords.X - LocalBoundaryOriginCoords.X;
            var DeltaLocalY = LocalBoundaryOriginCoords.Y - LocalBoundaryMaxCoords.Y;

            // One tenth of the visible extent forms a margin on each side; for example, a visible
            // X range of 0 to 100 gives a margin of 10 and bounds of 10 to 90.
            var LowerBoundary = DeltaLocalX / 10f;
            var HigherBoundary = DeltaLocalY / 10f;

            var mBorderUpper = LocalBoundaryMaxCoords.X - LowerBoundary;
            var mBorderLower = LocalBoundaryOriginCoords.X + LowerBoundary;

            var mBoarderLeft = LocalBoundaryOriginCoords.Y - HigherBoundary;
            var mBoarderRight = LocalBoundaryMaxCoords.Y + HigherBoundary;


            // The candidate point starts at the local origin and is passed with those inner bounds
            // to Miscs.SetIntoBorder; on the Y axis the bounds go in as right then left, because
            // DeltaLocalY is origin minus max.
            var NewLookingCenter_X = 0f;
            var NewLookingCenter_Y = 0f;

            Miscs.SetIntoBorder(ref NewLookingCenter_X, mBorderLower, mBorderUpper);
            Miscs.SetIntoBorder(ref NewLookingCenter_Y, mBoarderRight, mBoarderLeft);

            Vectorf NewWindowPosition = new Vectorf(0, 0, 0);
            NewWindowPosition.X = NewLookingCenter_X;
            NewWindowPosition.Y = NewLookingCenter_Y;


            // The local point is projected back to window coordinates, the form ZoomToPosition
            // takes.
            return OpenGLUtilities.Point3dToPoint2d(NewWindowPosition);
        }

        private Vector2f GetWindowCoordsOfCenter()
        {
            double[] projection = new double[16];
            double[] modelView = new double[16];
            // Reads the matrices currently in the GL state, so this must run while this viewer's
            // context is current and its matrices are loaded.
            OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ProjectionMatrix, projection);
            OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ModelviewMatrix, modelView);

            return GetWindowCoordsOfCenter(0, 0, Width, Height, projection, modelView);
        }

        /// <summary>
        /// The zoom is not applied here; the command is queued on the Animator, which later calls
        /// UpdateView with the camera view.
        /// </summary>
        private void ZoomToPosition(int xWindowPos, int yWindowPos, float factor)
        {
            ZoomToWindowPositionCommand cmd = new ZoomToWindowPositionCommand(xWindowPos, yWindowPos, factor);
            Animator.AddAnimation(cmd, false);
        }

        /// <summary>
        /// Replaces the factor with a fixed small step in the same direction: anything above 1
        /// gives 1.025, anything below 1 gives 0.975, and exactly 1 is kept. With a
        /// DefaultZoomFactor of 1.2, zoom-in uses 1.025, while zoom-out, from 1/1.2 ≈ 0.83, uses
        /// 0.975.
        /// </summary>
        private float moveCloserTo1(float f)
        {
            if (f > 1){
                return 1.025f;
            }
            if (f < 1){
                return 0.975f;
            }
            return f;
        }

        internal void ZoomInToGraphCenter()
        {
            if (ZoomedTooDeep())
            {
                return;
            }

            Vector2f NewCenterPos = GetWindowCoordsOfCenter();
            float mSelectedZoomFactor = moveCloserTo1(DefaultZoomFactor);
            ZoomToPosition((int)NewCenterPos.X, (int)NewCenterPos.Y, mSelectedZoomFactor);
        }

        internal void ZoomOutFromGraphCenter()
        {
            if (ZoomedTooFar())
            {
                return;
            }

            Vector2f NewCenterPos = GetWindowCoordsOfCenter();

            // Inverting the default factor puts it on the other side of 1 before it is reduced to
            // a step, so zoom-out always uses the step opposite to zoom-in.
            float oppositeFactor = 1 / DefaultZoomFactor;
            float mSelectedZoomFactor = moveCloserTo1(oppositeFactor);
            ZoomToPosition((int)NewCenterPos.X, (int)NewCenterPos.Y, mSelectedZoomFactor);
        }

        /// <summary>
        /// Targets the control's pixel centre without reading GL matrices, for example (400, 300)
        /// on an 800x600 control; integer division drops half pixels.
        /// </summary>
        internal void ZoomInToControlCenter()
        {
            if (ZoomedTooDeep())
            {
                return;
            }
            float mSelectedZoomFactor = moveCloserTo1(DefaultZoomFactor);
            ZoomToPosition(
                (Width / 2),
                (Height / 2),
                mSelectedZoomFactor);
        }

        internal void ZoomOutFromControlCenter()
        {
            if (ZoomedTooFar())
            {
                return;
            }
            float oppositeFactor = 1 / DefaultZoomFactor;
            float mSelectedZoomFactor = moveCloserTo1(oppositeFactor);
            ZoomToPosition(
                (Width / 2),
                (Height / 2),
                mSelectedZoomFactor);
        }

        /// <summary>
        /// Stores a window position and factor at creation; UpdateView ignores the bounding box and
        /// zooms the given view about that fixed position.
        /// </summary>
        private class ZoomToWindowPositionCommand : ICameraAnimatorCommand
        {
            private readonly int xPos;
            private readonly int yPos;
            private readonly float zoomFactor;

            public ZoomToWindowPositionCommand(int x, int y, float factor)
            {
                xPos = x;
                yPos = y;
                zoomFactor = factor;
            }

            public CameraView UpdateView(BoundingBoxf bbox, CameraView view)
            {
                return view.ZoomToPosition(zoomFactor, new Vector2f(xPos, yPos));
            }
        }
    }
}
