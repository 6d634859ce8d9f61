/*
 * Provides a WinForms OpenGL control that draws a 3D scene through a CameraView and turns mouse,
 * wheel, space-ball and touch input into new views. Painting initializes the GL context lazily.
 * SetupRC then loads the projection and look-at matrices, RenderScene draws background, host
 * DrawCustom content, checkerboard, axes, pivot and gnomon, and an optional FPS and overlay pass
 * follows. A first button press renders a picking pass and stores built-in and custom pick results
 * that drag, hover and release handling read later. Camera changes go through SetCameraView, which
 * raises CameraViewChanged and carries the drag pivot along. Cleanup releases GL-side resources
 * and must run while the context is still initialized.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

using System.Windows.Forms;

using Microsoft.Win32;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using MeldeRix;
using MeldeRix.Graphics.CameraAnimation;

using MeldeRix.Util;

namespace MeldeRix.Graphics.OpenGL {
    /// <summary>
    /// Implements ICameraAnimatorInteractor so that the CameraAnimator and CameraTouchGestures
    /// created in the constructor can be handed this control as their interactor.
    /// </summary>
    public class OpenGLViewer : OpenTK.GLControl, ICameraAnimatorInteractor {
        private const double MW_D2R = Math.PI / 180.0;
        /// <summary>
        /// Turns the radian difference of two Math.Atan2 results into degrees for the Z-spin
        /// rotation in OnMouseMove.
        /// </summary>
        private const double MW_R2D = 180.0 / Math.PI;

        #region Constructor
        /// <summary>
        /// Sets defaults in an order that matters: the camera view gets the current client size
        /// before any paint, the interaction tables are filled before input arrives, and Animator
        /// and cameraTouchGestures receive this instance. The GL context itself is not touched
        /// here; InitGL does that on the first paint or in InitializeGraphics.
        /// </summary>
        public OpenGLViewer(OpenTK.Graphics.GraphicsMode graphicsMode)
            : base(graphicsMode) {

            FPSLocation = new Point(0, 20);
            FPSTextColor = Color.DarkBlue;
            this.MinimumSize = new Size(1, 1);
            this.Gnomon = new Gnomon();

            CameraView cameraView = new CameraView();
            // The client rectangle may still have its initial size at this point; OnSizeChanged
            // and InitGL call UpdateSize again later with the real size.
            cameraView.UpdateSize(this.ClientRectangle.Width, this.ClientRectangle.Height);
            this.SetCameraView(cameraView);

            // The timer is restarted on every size change and its tick stops it before
            // invalidating, so a burst of resize events yields one repaint about 2 ms after the
            // last one.
            this.invalidationTimer.Interval = 2;
            this.invalidationTimer.Tick += new EventHandler(invalidationTimer_Tick);


            this.SmoothShadingEnabled = true;
            // With DrawBackground's Linear mapping this gives a light grey (215,215,215) left edge
            // fading to white on the right.
            this.ColorGradient = new ColorGradient(ColorGradientType.Linear, Color.FromArgb(215,215,215), Color.White);
            this.VSync = false;
            this.ShowCheckerboard = true;
            this.ShowAxisValues = true;
            this.ShowGnomon = true;
            this.ShowCoordinateSystem = true;

            // Keys are MouseMoveInteraction values compared by their button and modifier flags, so
            // a lookup succeeds only for an exact combination; for example Ctrl+LMB matches none
            // of the defaults below and OnMouseMove falls back to Standard.
            this.InteractionsOnMouseMove = new Dictionary<MouseMoveInteraction, CurrentMouseMode>();
            this.InteractionsOnMouseWheel = new Dictionary<MouseMoveInteraction, CurrentMouseWheelMode>();

            // Setup default interactions

            // LMB rotates around a fixed point in the middle of the boundingbox
            this.InteractionsOnMouseMove.Add(new MouseMoveInteraction { LeftButtonPressed = true }, CurrentMouseMode.RotatingBoundingBoxCenterXY);

            // Shift + LMB rotates around the boundingbox center setting the z-axis as the rotation axis
            this.InteractionsOnMouseMove.Add(new MouseMoveInteraction { LeftButtonPressed = true, Shift = true }, CurrentMouseMode.RotatingBoundingBoxCenterZ);

            // RMB pans
            this.InteractionsOnMouseMove.Add(new MouseMoveInteraction { RightButtonPressed = true }, CurrentMouseMode.Panning);

            // Wheel zooms to the current cursor position
            this.InteractionsOnMouseWheel.Add(new MouseMoveInteraction { }, CurrentMouseWheelMode.ZoomingToPosition);

            // Shift + Wheel zooms to the current cursor position with inverted direction
            this.InteractionsOnMouseWheel.Add(new MouseMoveInteraction { Shift = true }, CurrentMouseWheelMode.ZoomingToPositionInverted);

            // Passed to GL.Hint for line and polygon smoothing in SetupRC while
            // SmoothShadingEnabled is true; with flat shading the hints use Fastest instead.
            SmoothingQuality = OpenTK.Graphics.OpenGL.HintMode.DontCare;
            MultiSamplingEnabled = true;

            // Load computes the DPI scale, registers legacy gestures and sends a synthetic click
            // once the handle exists; the Disposed handler has an empty body.
            this.Load += new EventHandler(this.OpenGLViewer_Load);
            this.Disposed += new EventHandler(this.OpenGLViewer_Disposed);

            // Pixel deltas of a rotation drag are multiplied by this before becoming rotation
            // arguments; 10 px of movement becomes 7.5.
            this.MouseRotationScale = 0.75f;
            // patternNum (20) also sets the checkerboard grid; here it becomes the pickingArea
            // argument that OnMouseDown passes to OpenGLUtilities.PickPoint.
            this.MousePickingArea = patternNum;

            this.Animator = new CameraAnimator(this);

            TouchZoomingSensitivity = 90;

            // The gesture helper is handed the same pointerInfos dictionary instance that WndProc
            // adds, updates and removes touch pointers in, plus this control as interactor.
            this.cameraTouchGestures = new CameraTouchGestures(this.pointerInfos, this);
            // The viewer subscribes to its own DrawCustomOverlay, so the event is non-null from
            // construction on and OnPaint runs its 2D overlay pass even when ShowFPS is false.
            DrawCustomOverlay += new EventHandler(OpenGLViewer_DrawCustomOverlay);
        }

        /// <summary>
        /// Forwards the three flags to cameraTouchGestures, which WndProc drives whenever exactly
        /// two touch pointers are down.
        /// </summary>
        public void SetAllowedGestures(bool allowPan, bool allowZoom, bool allowRotation) {
            this.cameraTouchGestures.AllowPan = allowPan;
            this.cameraTouchGestures.AllowZoom = allowZoom;
            this.cameraTouchGestures.AllowRotation = allowRotation;
        }

        /// <summary>
        /// Runs inside OnPaint's overlay pass, whose projection has its origin at the top-left
        /// pixel, so the message starts 10 px from the left and 400 px down. The lock pairs with
        /// SetOverlayMessage so the string is not replaced while it is being printed.
        /// </summary>
        void OpenGLViewer_DrawCustomOverlay(object sender, EventArgs e) {
            lock (this.overlayLock) {
                this.overlayPrinter.Print(new Vectorf(10.0f, 400.0f, 0.0f), this.overlayMessage);
            }
        }

        /// <summary>
        /// Writes under overlayLock, which the paint-time overlay handler also takes, so the
        /// message can be set from a thread other than the one painting.
        /// </summary>
        void SetOverlayMessage(string message) {
             lock (this.overlayLock) {
                this.overlayMessage = message;
            }
        }

        /// <summary>
        /// OpenTK GraphicsMode arguments: 32-bit color, 24-bit depth buffer, 8-bit stencil buffer
        /// and 4 samples, which the multisampling switch in RenderScene relies on.
        /// </summary>
        public OpenGLViewer() : this(new OpenTK.Graphics.GraphicsMode(
                    new OpenTK.Graphics.ColorFormat(32), 24, 8, 4)) { 
        }

        /// <summary>
        /// Converts the double-precision space-ball vectors to float and lets
        /// CameraView.SpaceMouseInput derive the next view; going through SetCameraView also raises
        /// CameraViewChanged and moves an active drag pivot.
        /// </summary>
        public void HandleSpaceBallInput(Vectord translation, Vectord rotation) {
            CameraView newView = GetCameraView().SpaceMouseInput(
                new Vectorf((float)translation.X, (float)translation.Y, (float)translation.Z),
                new Vectorf((float)rotation.X, (float)rotation.Y, (float)rotation.Z));
            SetCameraView(newView);
            Invalidate();
        }

        /// <summary>
        /// Computes fontScaleFactor, registers the legacy gestures when only that API is chosen,
        /// then sends a synthetic left press and release. A failed SetGestureConfig throws into the
        /// outer catch, which reports the exception in a message box instead of propagating it.
        /// </summary>
        private void OpenGLViewer_Load(object sender, EventArgs e) {
            try {
                try {
                    // Any failure in the DPI lookup is swallowed by the inner catch;
                    // fontScaleFactor then stays at 1.0, or at the registry-derived value if only
                    // the device-caps step fails.
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop\\WindowMetrics", false)) {
                        int appliedDpi = Convert.ToInt32(key.GetValue("AppliedDPI", 96));
                        // Example: AppliedDPI 144 gives 144 / 96 = 1.5, rounded to two decimals;
                        // the fallback value 96 gives 1.0.
                        this.fontScaleFactor = (float)Math.Round(appliedDpi / 96d, 2);
                    }

                    IntPtr hdc = GestureInterop.GetDC(IntPtr.Zero);
                    int logPixelsX = GestureInterop.GetDeviceCaps(hdc, 88);
                    // Divides by the device-caps ratio; registry 144 with logPixelsX 144 gives 1.5
                    // / 1.5 = 1.0, while registry 144 with logPixelsX 96 keeps 1.5.
                    this.fontScaleFactor /= logPixelsX / 96f;
                } catch {
                }

                // The legacy path runs only when the pointer API check is false and the older
                // check is true; each SetGestureConfig call configures one gesture id, and the
                // first false return stops the remaining registrations.
                if (!SupportsNewGestureAPI && SupportsOldGestureAPI) {
                    // Register for gestures
                    LegacyGestureData.GestureConfig gc;

                    gc = new LegacyGestureData.GestureConfig();
                    gc.Id = GestureIdZoom;
                    gc.Want = 1;
                    gc.Block = 0;
                    bool ret = LegacyGestureData.SetGestureConfig(this.Handle, 0, 1, ref gc, LegacyGestureData.GestureConfigSize);
                    if (!ret) {
                        throw (new Exception("Error in execution of SetGestureConfig"));
                    }

                    gc = new LegacyGestureData.GestureConfig();
                    gc.Id = GestureIdPan;
                    gc.Want = 1;
                    gc.Block = 30;
                    ret = LegacyGestureData.SetGestureConfig(this.Handle, 0, 1, ref gc, LegacyGestureData.GestureConfigSize);
                    if (!ret) {
                        throw (new Exception("Error in execution of SetGestureConfig"));
                    }

                    gc = new LegacyGestureData.GestureConfig();
                    gc.Id = GestureIdRotate;
                    gc.Want = 1;
                    gc.Block = 0;
                    ret = LegacyGestureData.SetGestureConfig(this.Handle, 0, 1, ref gc, LegacyGestureData.GestureConfigSize);
                    if (!ret) {
                        throw (new Exception("Error in execution of SetGestureConfig"));
                    }

                    // These last two configs set only Block and leave Want at the struct's
                    // default, unlike the three above that set Want to 1.
                    gc = new LegacyGestureData.GestureConfig();
                    gc.Id = GestureIdTwoFingerTap;
                    gc.Block = 1;
                    ret = LegacyGestureData.SetGestureConfig(this.Handle, 0, 1, ref gc, LegacyGestureData.GestureConfigSize);
                    if (!ret) {
                        throw (new Exception("Error in execution of SetGestureConfig"));
                    }

                    gc = new LegacyGestureData.GestureConfig();
                    gc.Id = GestureIdPressAndTap;
                    gc.Block = 1;
                    ret = LegacyGestureData.SetGestureConfig(this.Handle, 0, 1, ref gc, LegacyGestureData.GestureConfigSize);
                    if (!ret) {
                        throw (new Exception("Error in execution of SetGestureConfig"));
                    }
                }

                try {
                    // The synthetic press and release at the client origin run the full mouse-down
                    // path once, including a picking render and PickPoint; any exception there is
                    // ignored.
                    OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                } catch {
                }
            } catch (Exception ex) {
                MessageBox.Show(this, ex.ToString(), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Nothing is released here; GL-side resources are freed only by Cleanup.
        /// </summary>
        private void OpenGLViewer_Disposed(object sender, EventArgs e) {
        }
        #endregion

        // a hand-made delegate instead of Func<T> to make it easier in C++ from the wrapped code
        public delegate void BoundingBoxCustomEventHandler(object sender, out BoundingBoxf bbox);
        /// <summary>
        /// Handlers write the current focus matrix into the ref argument; SetupRC compares it with
        /// the previous frame's value and re-bases the camera when it changes.
        /// </summary>
        public delegate void FocusHandler(object sender, ref Matrix4 focusMatrix);
        /// <summary>
        /// Raised once per render for both normal and picking passes; args.Picking tells handlers
        /// which kind of pass is running.
        /// </summary>
        public delegate void DrawHandler(object sender, DrawHandlerEventArgs args);
        /// <summary>
        /// Raised on the first button press after the picking render; handlers may set PickedObject
        /// and Redraw to ask for another picking render before the pick is stored.
        /// </summary>
        public delegate void PickMouseDownCustomEventHandler(object sender, PickingMouseDownCustomHandlerEventArgs args);
        public delegate void PickMouseMoveCustomEventHandler(object sender, PickingMouseMoveCustomHandlerEventArgs args);
        public delegate void PickMouseUpCustomEventHandler(object sender, PickingMouseUpCustomHandlerEventArgs args);
        public delegate void MouseOverCustomEventHandler(object sender, MouseOverCustomEventArgs args);

        /// <summary>
        /// Define user d interactions using the mouse
        /// </summary>
        public Dictionary<MouseMoveInteraction, CurrentMouseMode> InteractionsOnMouseMove { get; private set; }

        /// <summary>
        /// Defines user interactions using the mouse wheel
        /// </summary>
        public Dictionary<MouseMoveInteraction, CurrentMouseWheelMode> InteractionsOnMouseWheel { get; private set; }

        /// <summary>
        /// The color gradient used for the background
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColorGradient ColorGradient { get; set; }

        /// <summary>
        /// Defines if a smooth shading should be used
        /// When setting this to false flat shading is used
        /// </summary>
        /// <returns></returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SmoothShadingEnabled { get; set; }

        /// <summary>
        /// Defines whether a checkerboard should be drawn
        /// This can be usefull to give a depth cue to the user
        /// </summary>
        /// <returns></returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowCheckerboard { get; set; }

        /// <summary>
        /// Defines whether a coordsystem should be drawn in 3D space
        /// </summary>
        /// <returns></returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowAxisValues { get; set; }

        /// <summary>
        /// Gets / sets a flag whether the scene is currently drawn in picking mode (for custom events)
        /// </summary>
        /// <returns></returns>
        public bool DrawInPickingMode { get; set; }

        /// <summary>
        /// Gets/sets a flag whether the 3d-gnomon should be drawn
        /// </summary>
        /// <returns></returns>
        public bool ShowGnomon { get; set; }


        /// <summary>
        /// Gets/sets a flag whether the 3d coordinate system should be drawn
        /// </summary>
        /// <returns></returns>
        public bool ShowCoordinateSystem { get; set; }

        /// <summary>
        /// Specifies the anti-aliasing quality
        /// </summary>
        /// <returns></returns>
        public OpenTK.Graphics.OpenGL.HintMode SmoothingQuality { get; set; }

        /// <summary>
        /// Enables multi sampling (anti aliasing)
        /// If supported
        /// </summary>
        /// <returns></returns>
        public bool MultiSamplingEnabled { get; set; }

        /// <summary>
        /// Enables Auto Invalidation Mode
        /// If enabled - Invalidate is called when ever the rendering has finished
        /// </summary>
        /// <returns></returns>
        public bool AutoInvalidate { get; set; }

        /// <summary>
        /// Shows live rendering frames per second information, ideal for continuous mode
        /// </summary>
        public bool ShowFPS { get; set; }

        /// <summary>
        /// Color of the Live Rendering FPS information, default is DarkBlue
        /// </summary>
        public Color FPSTextColor { get; set; }

        /// <summary>
        /// Location of the Live Rendering FPS information, default is (0, 20)
        /// </summary>
        public PointF FPSLocation { get; set; }

        /// <summary>
        /// Throws a managed exception on OpenGL errors or on exceptions during OpenGL execution.
        /// This can be convenient for debugging, but interferes with GUI windows that are
        /// populated with the viewer (in all common applications, the viewer would be embedded
        /// in some GUI element).
        /// This is off by default.
        /// </summary>
        /// <returns></returns>
        public bool ForwardExceptionOnRenderError { get; set; }

        /// <summary>
        /// Defines a scale to fine adjust the rotation operations.
        /// </summary>
        public float MouseRotationScale { get; set; }

        /// <summary>
        /// Defines the area of pixels used for picking
        /// </summary>
        public int MousePickingArea { get; set; }

        /// <summary>
        /// Define whether the viewer supports gestures when they are available on the underlying OS, i.e. Windows 7.
        /// </summary>
        public bool GesturesEnabled { get; set; }

        /// <summary>
        /// Define the sensitivity when zooming using two fingers in terms of pixels.
        /// This specifies the number of pixels one needs to change the distance before the zoom
        /// changes by a factor of 2, i.e. to halve or double the scale.
        /// </summary>
        public float TouchZoomingSensitivity { get; set; }

        /// <summary>
        /// Inhibit mouse rotation. Useful when the camera is managed through an external service (KeyFrameManager for instance).
        /// </summary>
        public bool InihibitMouseRotation { get; set; }

        #region Event Handler Definitions
        /// <summary>
        /// Falls back to the fixed ±100 cube when no scene box was assigned; the axes and the
        /// checkerboard size themselves from this, not from BoundingBoxCustom.
        /// </summary>
        private BoundingBoxf CompleteSceneOrDefaultBoundingBox { get { return this.CompleteSceneBoundingBox ?? this.DefaultSceneBoundingBox; } }

        /// <summary>
        /// If provided, then the CompleteSceneBoundingBox value will be used to specify the current scene dimensions (i.e. size of model etc).
        /// This is particularly useful when DrawCustom events are used and no bounding box is provided from the custom
        /// draw events.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BoundingBoxf CompleteSceneBoundingBox { get; set; }

        /// <summary>
        /// Defines a method that returns a bounding box for the current scene.
        /// </summary>
        public event BoundingBoxCustomEventHandler BoundingBoxCustom;

        /// <summary>
        /// InitGL does nothing until this is true, and until then OnPaint paints a GDI+ placeholder
        /// text instead of GL content.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ParentLoaded { get; set; }

        public event FocusHandler FocusCustom;
        public event DrawHandler DrawCustom;
        public event EventHandler BeginRendering;
        public event EventHandler EndRendering;
        public event PickMouseDownCustomEventHandler PickMouseDownCustom;
        public event PickMouseMoveCustomEventHandler PickMouseMoveCustom;
        public event PickMouseUpCustomEventHandler PickMouseUpCustom;
        public event EventHandler CleanupCustom;
        public event MouseOverCustomEventHandler MouseOverCustom;
        /// <summary>
        /// Raised by SetCameraView and OnSizeChanged, so it also fires for views set during
        /// rendering by focus changes and for every resize.
        /// </summary>
        public event EventHandler CameraViewChanged;
        public event EventHandler DrawCustomOverlay;
        #endregion


        /// <summary>
        /// The current scene animator
        /// </summary>
        public CameraAnimator Animator { get; private set; }

        /// <summary>
        /// The gnomon used to visualize the rotation center
        /// </summary>
        public Gnomon Gnomon { get; private set; }



        #region Init and runtime properties
        /// <summary>
        /// One-shot resize repaint timer; OnSizeChanged restarts it and invalidationTimer_Tick
        /// stops it before invalidating.
        /// </summary>
        private Timer invalidationTimer = new Timer();

        private BackgroundWorker bgwCameraAnimator = new BackgroundWorker();

        /// <summary>
        /// Both positions start as the screen-coordinate cursor position from
        /// Control.MousePosition; the mouse handlers later store client coordinates from
        /// MouseEventArgs.
        /// </summary>
        private Point mouseDownPosition = MousePosition;

        private Point lastMouseMovePosition = MousePosition;

        /// <summary>
        /// Set in OpenGLViewer_Load from the DPI settings; 1.0 means no scaling.
        /// </summary>
        private float fontScaleFactor = 1.0f;

        /// <summary>
        /// Runs for the control's lifetime; OnPaint takes the tick difference between consecutive
        /// paints and keeps the most recent 50 in renderTimes for the FPS average.
        /// </summary>
        private Stopwatch fpsTimer = Stopwatch.StartNew();
        private List<long> renderTimes = new List<long>();
        #endregion


        #region Constants
        /// <summary>
        /// Wheel zoom uses 0.8 for one direction and 1.25 for the other; since 0.8 × 1.25 = 1, one
        /// step each way gives the factors back to 1.
        /// </summary>
        private const float defaultZoomFactor = 0.8f;

        /// <summary>Zoom factor of one mouse wheel step towards the scene.</summary>
        public float DefaultZoomFactor {
            get { return defaultZoomFactor; }
        }

        /// <summary>
        /// Light and material arrays are applied once per context by InitLight, as RGBA quadruples
        /// with a single shininess exponent.
        /// </summary>
        private readonly float[] diffuseLight0 = new float[] { 0.9f, 0.9f, 0.9f, 1.0f };

        /// <summary>
        /// Front faces: dark ambient, mostly blue diffuse (0.1, 0.1, 0.9), moderate specular and
        /// shininess 128.
        /// </summary>
        private readonly float[] front_mat_ambient = new float[] { 0.1f, 0.1f, 0.1f, 1.0f };
        private readonly float[] front_mat_diffuse = new float[] { 0.1f, 0.1f, 0.9f, 1.0f };
        private readonly float[] front_mat_specular = new float[] { 0.4f, 0.4f, 0.4f, 1.0f };
        private readonly float[] front_mat_shininess = new float[] { 128.0f };

        /// <summary>
        /// Back faces: same ambient, an orange diffuse with green 148/255, weaker specular and
        /// shininess 64.
        /// </summary>
        private readonly float[] front_mat_ambient_back = new float[] { 0.1f, 0.1f, 0.1f, 1.0f };
        private readonly float[] front_mat_diffuse_back = new float[] { 1.0f, 148.0f / 255, 0.1f, 1.0f };
        private readonly float[] front_mat_specular_back = new float[] { 0.2f, 0.2f, 0.2f, 1.0f };
        private readonly float[] front_mat_shininess_back = new float[] { 64.0f };

        /// <summary>
        /// The checkerboard has patternNum × patternNum cells; the same value is the default
        /// MousePickingArea.
        /// </summary>
        private const int patternNum = 20;
        #endregion


        #region Private members
        /// <summary>
        /// Used whenever neither BoundingBoxCustom nor CompleteSceneBoundingBox supplies a box.
        /// </summary>
        BoundingBoxf DefaultSceneBoundingBox = new BoundingBoxf(new Vectorf(-100, -100, -100), new Vectorf(100, 100, 100));
        /// <summary>
        /// Read through GetCameraView and replaced through SetCameraView; OnSizeChanged and InitGL
        /// call UpdateSize on whichever instance is current.
        /// </summary>
        CameraView currentView = new CameraView();

        /// <summary>
        /// Life cycle: NotInitialized until InitGL completes, Initialized while painting, CleanedUp
        /// after Cleanup, after which OnPaint returns at once and Cleanup does nothing.
        /// </summary>
        private enum ContextState {
            NotInitialized,
            Initialized,
            CleanedUp
        }

        /// <summary>
        /// Drag modes chosen from InteractionsOnMouseMove. The CameraCenter, WorldCenter and
        /// BoundingBoxCenter variants differ only in the pivot used when mouse-down picked no scene
        /// point; XY variants turn vertical and horizontal deltas into two rotation angles, Z
        /// variants turn the angle swept around the projected pivot into the third.
        /// </summary>
        public enum CurrentMouseMode {
            Standard,
            Panning,
            RotatingCameraCenterXY,
            RotatingCameraCenterZ,
            RotatingWorldCenterXY,
            RotatingWorldCenterZ,
            RotatingBoundingBoxCenterXY,
            RotatingBoundingBoxCenterZ
        }

        /// <summary>
        /// OnMouseWheel has no case for Standard, so a mapping to it changes no view and only
        /// repaints.
        /// </summary>
        public enum CurrentMouseWheelMode {
            Standard, 
            ZoomingToPosition,
            ZoomingToPositionInverted
        }

        /// <summary>
        /// Key type for the interaction tables: instances with the same three button flags and
        /// three modifier flags are equal and hash alike. Changing a property of an instance
        /// already used as a dictionary key changes its hash and makes that entry unreachable.
        /// </summary>
        public class MouseMoveInteraction
        {
            public bool LeftButtonPressed { get; set; } 
            public bool MiddleButtonPressed { get; set; }
            public bool RightButtonPressed { get; set; }
            public bool Alt { get; set; }
            public bool Control { get; set; }
            public bool Shift { get; set; }

            public override bool Equals(object obj)
            {
                MouseMoveInteraction other = obj as MouseMoveInteraction;
                return other != null
                    && this.LeftButtonPressed == other.LeftButtonPressed
                    && this.MiddleButtonPressed == other.MiddleButtonPressed
                    && this.RightButtonPressed == other.RightButtonPressed
                    && this.Alt == other.Alt
                    && this.Shift == other.Shift
                    && this.Control == other.Control;
            }

            /// <summary>
            /// Each flag sets its own bit, so distinct combinations never collide; for example left
            /// button with Shift gives 0x02 | 0x20 = 0x22.
            /// </summary>
            public override int GetHashCode()
            {
                int h = 0;
                h |= this.LeftButtonPressed ? 0x02 : 0x00;
                h |= this.MiddleButtonPressed ? 0x04 : 0x00;
                h |= this.RightButtonPressed ? 0x08 : 0x00;
                h |= this.Alt ? 0x10 : 0x00;
                h |= this.Shift ? 0x20 : 0x00;
                h |= this.Control ? 0x40 : 0x00;
                return h;
            }
        }


        /// <summary>
        /// overlayLock guards overlayMessage between SetOverlayMessage and the overlay handler;
        /// overlayPrinter is disposed and set to null in Cleanup.
        /// </summary>
        private Object overlayLock = new Object();
        private string overlayMessage = "";
        private OpenGLText overlayPrinter = new OpenGLText();

        private ContextState contextState = ContextState.NotInitialized;

        /// <summary>
        /// Recomputed on every mouse move from the interaction table; OnMouseMove compares it with
        /// the previous value to detect the start of a drag or a switch of drag mode.
        /// </summary>
        private CurrentMouseMode mouseMode = CurrentMouseMode.Standard;

        /// <summary>
        /// Look-at × ortho matrix captured on the first button press; UpdateRotationCenter combines
        /// it with the inverse of the current one to carry the pivot along with camera changes.
        /// </summary>
        Matrix4 mouseDownCameraMatrix = Matrix4.Identity;
        Matrix4 cameraTransformationSinceMouseDown = Matrix4.Identity;
        /// <summary>
        /// Buttons this control counts as held; set in OnMouseDown, cleared in OnMouseUp and
        /// OnLostFocus.
        /// </summary>
        bool mouseDownLeft, mouseDownRight, mouseDownMiddle;
        /// <summary>
        /// The focus matrix FocusCustom reported in the previous SetupRC; identity when no handler
        /// wrote a different one.
        /// </summary>
        Matrix4 focusMatrix = Matrix4.Identity;

        /// <summary>
        /// originalRotationCenter is the pivot chosen when a rotation drag starts, in scene
        /// coordinates at mouse-down time; rotationCenter is its position after later camera
        /// changes and is what Rotate and the pivot dot use. Both are null outside rotation drags.
        /// </summary>
        Vectorf originalRotationCenter = null;
        Vectorf rotationCenter = null;

        /// <summary>
        /// Screen positions of legacy pan gestures converted to client pixels; _ptFirst is the
        /// previous point, _ptSecond the newest.
        /// </summary>
        Point _ptFirst = new Point();
        Point _ptSecond = new Point();
        private readonly Dictionary<uint, GestureInterop.PointerInfo> pointerInfos = new Dictionary<uint, GestureInterop.PointerInfo>();

        /// <summary>
        /// Result of PickMouseDownCustom for the current press; null when no handler is attached
        /// and after EndPicking.
        /// </summary>
        PickInformationHolder customPickingInfo;
        /// <summary>
        /// Result of the built-in PickPoint on mouse-down; its ScenePoint becomes the rotation
        /// pivot when a rotation drag starts.
        /// </summary>
        OpenGLUtilities.PickingInfo pickingInfo;
        OpenGLText axisValuePrinter, fpsPrinter;

        /// <summary>
        /// Set by WndProc while touch pointers are being handled as a gesture; while true,
        /// OnMouseDown, OnMouseUp and OnMouseMove return right after calling the base class.
        /// </summary>
        bool inhibitMouseEvents;
        #endregion

        #region Public Methods
        /// <summary>
        /// Queues a FitToScreenCommand on the animator and passes animate through unchanged.
        /// </summary>
        public void FitToScreen(bool animate) {
            this.Animator.AddAnimation(new FitToScreenCommand(), animate);
        }

        public CameraView GetCameraView() {
            return this.currentView;
        }

        /// <summary>
        /// Order: store the view, notify listeners, then move the drag pivot, so CameraViewChanged
        /// handlers already see the new view but rotationCenter still reflects the previous one
        /// while they run. Off the UI thread the repaint request is marshalled with Invoke, which
        /// blocks until the UI thread has run it.
        /// </summary>
        public virtual void SetCameraView(CameraView newView, bool forceInvalidate) {
            this.currentView = newView;
            RaiseCameraViewChangedEvent();
            this.UpdateRotationCenter(newView);
            if (forceInvalidate) {
                if (base.InvokeRequired) {
                    base.Invoke(new Action(this.Invalidate));
                } else {
                    this.Invalidate();
                }
            }
        }

        public void SetCameraView(CameraView newView) {
            SetCameraView(newView, true);
        }

        /// <summary>
        /// Maps the pivot captured at mouse-down into the current view. With OpenTK's row-vector
        /// matrices, point × mouseDownCameraMatrix × inverse(current) projects the point with the
        /// old camera and unprojects it with the new one, so the pivot keeps the screen position it
        /// had at mouse-down. With no camera change the product is identity and the pivot is
        /// unchanged.
        /// </summary>
        private void UpdateRotationCenter(CameraView newView) {
            if (this.originalRotationCenter != null) {
                Matrix4 currentMatrix = newView.GetLootAtMatrix() * newView.GetOrthoMatrix();
                currentMatrix.Invert();
                this.cameraTransformationSinceMouseDown = this.mouseDownCameraMatrix * currentMatrix;

                Vector3 newCenter = new Vector3(
                    this.originalRotationCenter.X,
                    this.originalRotationCenter.Y,
                    this.originalRotationCenter.Z
                );

                newCenter = Vector3.TransformPosition(newCenter, this.cameraTransformationSinceMouseDown);

                this.rotationCenter = new Vectorf(
                    newCenter.X,
                    newCenter.Y,
                    newCenter.Z
                );
            } else {
                this.rotationCenter = null;
            }
        }

        private void RaiseCameraViewChangedEvent() {
            var h = CameraViewChanged;
            if (h != null) h(this, EventArgs.Empty);
        }

        /// <summary>
        /// Preference order: a box written by BoundingBoxCustom, then CompleteSceneBoundingBox,
        /// then the ±100 default. A handler that leaves the box null falls through; with several
        /// subscribers, each invocation assigns the same out variable, so the last subscriber's box
        /// is the one used.
        /// </summary>
        public BoundingBoxf GetBoundingBox() {
            BoundingBoxf box = null;
            if (this.BoundingBoxCustom != null) {
                this.BoundingBoxCustom(this, out box);
            }
            if (box == null) {
                box = this.CompleteSceneOrDefaultBoundingBox;
            }
            return box;
        }
        #endregion

        #region Render methods

        /// <summary>
        /// Inverts a rigid transform in row-vector layout by transposing the 3×3 rotation and
        /// rotating the negated translation; the result is only a true inverse when src's upper 3×3
        /// is orthonormal and its last column is (0,0,0,1). dest and src must be different
        /// matrices, because dest.M12 is written before src.M12 is read.
        /// </summary>
        private void InvertMatrix(ref Matrix4 dest, ref Matrix4 src) {
            dest.M11 = src.M11;
            dest.M12 = src.M21;
            dest.M13 = src.M31;
            dest.M21 = src.M12;
            dest.M22 = src.M22;
            dest.M23 = src.M32;
            dest.M31 = src.M13;
            dest.M32 = src.M23;
            dest.M33 = src.M33;
            dest.M41 = -(dest.M11 * src.M41 + dest.M21 * src.M42 + dest.M31 * src.M43);
            dest.M42 = -(dest.M12 * src.M41 + dest.M22 * src.M42 + dest.M32 * src.M43);
            dest.M43 = -(dest.M13 * src.M41 + dest.M23 * src.M42 + dest.M33 * src.M43);
            dest.M14 = 0;
            dest.M24 = 0;
            dest.M34 = 0;
            dest.M44 = 1;
        }

        /// <summary>
        /// Draws a full-window quad in pixel coordinates behind everything; depth writes and depth
        /// testing are off, so geometry drawn later is never hidden by it. The Y flip and
        /// translation put pixel (0,0) at the top-left corner, and the vertices run top-left,
        /// top-right, bottom-right, bottom-left.
        /// </summary>
        void DrawBackground() {
            float x1 = 0;
            float y1 = 0;
            float x2 = ClientRectangle.Width;
            float y2 = 0;
            float x3 = ClientRectangle.Width;
            float y3 = ClientRectangle.Height;
            float x4 = 0;
            float y4 = ClientRectangle.Height;



            GL.PushAttrib(AttribMask.AllAttribBits);

            //fix: disable lighting and write depth for backfrond drawing
            GL.DepthMask(false);
            GL.Disable(EnableCap.DepthTest);
            GL.Disable(EnableCap.Lighting);

            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.LoadIdentity();
            OpenTK.Graphics.Glu.Ortho2D(0, ClientRectangle.Width, 0, ClientRectangle.Height);
            GL.Scale(1, -1, 1);
            GL.Translate(0, -ClientRectangle.Height, 0);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();

            GL.Begin(BeginMode.Quads);
            {
                // Per-corner colors build the gradient: Diagonal goes top Start to bottom End,
                // Linear goes left Start to right End, Spherical runs from Start at bottom-left to
                // End at top-right and Pyramidal from Start at top-left to End at bottom-right,
                // each through the channel average. An unlisted type emits no vertices.
                switch (this.ColorGradient.GradientType) {
                    case ColorGradientType.Diagonal:
                        GL.Color3(this.ColorGradient.StartColor);
                        GL.Vertex2(x1, y1);
                        GL.Color3(this.ColorGradient.StartColor);
                        GL.Vertex2(x2, y2);
                        GL.Color3(this.ColorGradient.EndColor);
                        GL.Vertex2(x3, y3);
                        GL.Color3(this.ColorGradient.EndColor);
                        GL.Vertex2(x4, y4);
                        break;

                    case ColorGradientType.Linear:
                        GL.Color3(this.ColorGradient.StartColor);
                        GL.Vertex2(x1, y1);
                        GL.Color3(this.ColorGradient.EndColor);
                        GL.Vertex2(x2, y2);
                        GL.Color3(this.ColorGradient.EndColor);
                        GL.Vertex2(x3, y3);
                        GL.Color3(this.ColorGradient.StartColor);
                        GL.Vertex2(x4, y4);
                        break;

                    case ColorGradientType.Spherical:
                        // Example: Start (215,215,215) and End (255,255,255) give a middle color
                        // of (235,235,235); the int cast truncates half values.
                        Color middleColor = Color.FromArgb((int)((this.ColorGradient.StartColor.R + this.ColorGradient.EndColor.R) * 0.5f),
                            (int)((this.ColorGradient.StartColor.G + this.ColorGradient.EndColor.G) * 0.5f),
                            (int)((this.ColorGradient.StartColor.B + this.ColorGradient.EndColor.B) * 0.5f));
                        GL.Color3(middleColor);
                        GL.Vertex2(x1, y1);
                        GL.Color3(this.ColorGradient.EndColor);
                        GL.Vertex2(x2, y2);
                        GL.Color3(middleColor);
                        GL.Vertex2(x3, y3);
                        GL.Color3(this.ColorGradient.StartColor);
                        GL.Vertex2(x4, y4);
                        break;

                    case ColorGradientType.Pyramidal:
                        Color middleColor2 = Color.FromArgb((int)((this.ColorGradient.StartColor.R + this.ColorGradient.EndColor.R) * 0.5f),
                            (int)((this.ColorGradient.StartColor.G + this.ColorGradient.EndColor.G) * 0.5f),
                            (int)((this.ColorGradient.StartColor.B + this.ColorGradient.EndColor.B) * 0.5f));
                        GL.Color3(this.ColorGradient.StartColor);
                        GL.Vertex2(x1, y1);
                        GL.Color3(middleColor2);
                        GL.Vertex2(x2, y2);
                        GL.Color3(this.ColorGradient.EndColor);
                        GL.Vertex2(x3, y3);
                        GL.Color3(middleColor2);
                        GL.Vertex2(x4, y4);
                        break;

                }

            }

            GL.End();
            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();

            GL.MatrixMode(MatrixMode.Modelview);
            GL.PopMatrix();

            GL.PopAttrib();
        }

        /// <summary>
        /// Returns without changing state until ParentLoaded is true, so OnPaint keeps showing its
        /// placeholder. Otherwise it binds the context, loads materials and light, and syncs the
        /// view size with the client rectangle.
        /// </summary>
        private void InitGL() {
            if (!this.ParentLoaded)
                return;

            MakeCurrent();

            InitLight();
            // When this throws (only with ForwardExceptionOnRenderError set and a GL error
            // pending), contextState stays NotInitialized and the next paint tries InitGL again.
            CheckForOpenGLError();
            this.GetCameraView().UpdateSize(this.ClientRectangle.Width, this.ClientRectangle.Height);
            this.contextState = ContextState.Initialized;
        }

        /// <summary>True once the GL context has been set up (InitializeGraphics or the first paint).</summary>
        public bool IsGraphicsInitialized {
            get { return this.contextState == ContextState.Initialized; }
        }

        /// <summary>
        /// Tells the viewer whether its host is loaded (ParentLoaded). If it is and the control's
        /// window (and so its GL context) exists, the context is set up now; otherwise the first
        /// paint sets it up.
        /// </summary>
        public void InitializeGraphics(bool parentLoaded) {
            this.ParentLoaded = parentLoaded;
            // Without a window handle there is no context yet; in that case the first paint calls
            // InitGL instead.
            if (this.IsHandleCreated && this.contextState == ContextState.NotInitialized)
                InitGL();
        }

        /// <summary>
        /// Paint order: lazy init, scene render, frame timing, optional 2D pass for FPS and
        /// DrawCustomOverlay in pixel coordinates, buffer swap and error check. With
        /// DrawInPickingMode set, the picking render itself is swapped to the screen and the 2D
        /// pass is skipped.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            if (this.contextState == ContextState.CleanedUp)
                return;

            // InitGL can return with the state unchanged when ParentLoaded is false; then a GDI+
            // message is painted and GL drawing waits for a later paint.
            if (this.contextState == ContextState.NotInitialized) {
                InitGL();

                if (this.contextState != ContextState.Initialized) {
                    e.Graphics.Clear(Color.Black);
                    e.Graphics.DrawString("GL Control can not load yet", this.Font, System.Drawing.Brushes.OrangeRed, 0, 0);
                    DebugWin.WriteLine("GL Control can not load yet");
                    return;
                }
            }

            try {
                base.OnPaint(e);

                DoOpenGL(DrawInPickingMode, e);

                // The frame interval is measured even when ShowFPS is off, so switching it on
                // averages real intervals from the next frame.
                long now = this.fpsTimer.ElapsedTicks;
                long delta = now - this.lastRender;
                this.lastRender = now;

                if (!DrawInPickingMode) {
                    if (this.ShowFPS || (DrawCustomOverlay != null)) {
                        GL.PushAttrib(AttribMask.AllAttribBits);

                        GL.DepthMask(false);
                        GL.Disable(EnableCap.Lighting);
                        GL.Disable(EnableCap.DepthTest);

                        // Same top-left-origin pixel projection as DrawBackground; both matrix
                        // stacks are pushed here and popped below in reverse order.
                        GL.MatrixMode(MatrixMode.Projection);
                        GL.PushMatrix();
                        GL.LoadIdentity();
                        OpenTK.Graphics.Glu.Ortho2D(0, ClientRectangle.Width, 0, ClientRectangle.Height);
                        GL.Scale(1, -1, 1);
                        GL.Translate(0, -ClientRectangle.Height, 0);

                        GL.MatrixMode(MatrixMode.Modelview);
                        GL.PushMatrix();
                        GL.LoadIdentity();

                        if (ShowFPS) {
                            this.renderTimes.Add(delta);
                            // Keeps a sliding window of the 50 most recent intervals, dropping the
                            // oldest.
                            if (this.renderTimes.Count > 50) {
                                this.renderTimes.RemoveAt(0);
                            }

                            double avgTicks = 0;
                            foreach (var l in this.renderTimes) {
                                avgTicks += l;
                            }
                            avgTicks /= this.renderTimes.Count;

                            // Example: an average of 160,000 ticks with a Stopwatch.Frequency of
                            // 10,000,000 gives 62.5, which Math.Round turns into 62 by rounding
                            // half to even.
                            int fps = (int)Math.Round(Stopwatch.Frequency / avgTicks);

                            PrintFPS(fps);
                        }

                        RaiseCustomOverlayEvent();

                        GL.PopMatrix();
                        GL.MatrixMode(MatrixMode.Projection);
                        GL.PopMatrix();
                        GL.MatrixMode(MatrixMode.Modelview);
                        GL.PopAttrib();
                    }
                }

                SwapBuffers();
                CheckForOpenGLError();
                string error = GL.CheckGLError(false);
                if (error != null) {
                    DebugWin.WriteLine("Unhandled OGl-Error: " + error);
                }
            } catch (Exception ex) {
                // Womit hier auch immer wir hier zu tun haben -
                // der Fehler war es nicht wert den Benutzer mit Fehlermeldungsboxen
                // zu belästigen, oder ?
                DebugWin.WriteLine(ex.ToString());
                // Any render exception is logged and drawn as text on a black GDI+ background; it
                // is rethrown only with ForwardExceptionOnRenderError set, and then the
                // AutoInvalidate step below is skipped for this paint.
                PaintErrorText(e, ex.ToString());
                if (ForwardExceptionOnRenderError) {
                    throw ex;
                }
            }

            // Continuous mode: each completed paint queues the next one.
            if (this.AutoInvalidate) {
                Invalidate(false);
            }
        }

        private void RaiseCustomOverlayEvent() {
            var h = DrawCustomOverlay;
            if (h != null) h(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies the framebuffer into a 24-bit bitmap. GL returns rows bottom-up, and BGR byte
        /// order matches Format24bppRgb's memory layout; Rotate180FlipX amounts to a vertical flip
        /// that puts the top row first. Must run on the UI thread, where MakeCurrent binds the
        /// context.
        /// </summary>
        public Bitmap GrabScreenshotUsingReadPixels() {
            EnsureCalledInUiThread();

            MakeCurrent();

            Bitmap bmp = new Bitmap(ClientSize.Width, ClientSize.Height);

            BitmapData data = bmp.LockBits(this.ClientRectangle, ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            OpenTK.Graphics.OpenGL.GL.ReadPixels(0, 0, bmp.Width, bmp.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgr, PixelType.UnsignedByte, data.Scan0);
            bmp.UnlockBits(data);
            bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
            return bmp;
        }

        /// <summary>
        /// Throws instead of marshalling; callers on other threads have to Invoke themselves.
        /// </summary>
        private void EnsureCalledInUiThread() {
            if (this.InvokeRequired) {
                throw new InvalidOperationException("Function must be called from UI thread");
            }
        }

        /// <summary>
        /// Passes the object from the current custom pick, if any, to DrawCustom handlers through
        /// DrawHandlerEventArgs.PickedObject.
        /// </summary>
        protected void DoOpenGL(bool isPicking, PaintEventArgs paintArgs) {
            DoOpenGL(isPicking, customPickingInfo != null ? customPickingInfo.PickedObject : null, paintArgs);
        }

        /// <summary>
        /// BeginRendering and EndRendering bracket every render, picking renders included;
        /// EndRendering is raised even when setup or drawing throws.
        /// </summary>
        private void DoOpenGL(bool isPicking, object pickedObject, PaintEventArgs paintArgs) {
            // construct and raise the event

            DrawHandlerEventArgs args = new DrawHandlerEventArgs { Picking = isPicking, PickedObject = pickedObject, PaintArgs = paintArgs };

            var beginRendering = BeginRendering;
            if (beginRendering != null) beginRendering(this, EventArgs.Empty);
            try {
                SetupRC();
                CheckForOpenGLError();

                RenderScene(args);
                CheckForOpenGLError();
            } finally {
                var endRendering = EndRendering;
                if (endRendering != null) endRendering(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Binds the context, sets the viewport from the camera size, clears color, depth and
        /// stencil to white, loads the camera's ortho projection, and builds the modelview from its
        /// look-at matrix after applying any focus change.
        /// </summary>
        private void SetupRC() {
            MakeCurrent();
            GL.Viewport(0, 0, this.GetCameraView().Width, this.GetCameraView().Height);

            CheckForOpenGLError();

            GL.ClearColor(1.0f, 1.0f, 1.0f, 1.0f);
            OpenTK.Graphics.OpenGL.GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit | ClearBufferMask.StencilBufferBit);
            CheckForOpenGLError();


            GL.MatrixMode(MatrixMode.Projection);

            GL.LoadIdentity();
            CameraView cam = this.GetCameraView();
            Matrix4 orthoMatrix = cam.GetOrthoMatrix();
            OpenTK.Graphics.OpenGL.GL.MultMatrix(ref orthoMatrix);
            CheckForOpenGLError();

            // Normales Modell- und Kameratransformations-Ding
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();

            // Handlers report a focus matrix every frame. When it differs from last frame's, the
            // camera is multiplied by the inverse of the old focus and then by the new one; with
            // identity last frame and a translation T now, the view moves by T once, and reporting
            // T again next frame changes nothing. With no handler the focus resets to identity,
            // undoing an earlier focus.
            Matrix4 oldFocus = this.focusMatrix;
            this.focusMatrix = Matrix4.Identity;

            var handler = FocusCustom;
            if (handler != null) {
                handler(this, ref this.focusMatrix);
            }
            if (oldFocus != this.focusMatrix) {
                CameraView view = GetCameraView();
                oldFocus.Invert();
                view = view.MultiplyMatrix(ref oldFocus);
                view = view.MultiplyMatrix(ref this.focusMatrix);
                // Passes false, so no further Invalidate is queued from inside the render.
                SetCameraView(view, false);
            }

            CameraView cv = this.GetCameraView();
            Matrix4 lootAtMatrix = cv.GetLootAtMatrix();
            OpenTK.Graphics.OpenGL.GL.MultMatrix(ref lootAtMatrix);
            CheckForOpenGLError();

            // RenderScene overrides the shade model again (Smooth for normal passes, Flat for
            // picking) inside its own PushAttrib; the smoothing hints set here still depend on
            // SmoothShadingEnabled.
            if (this.SmoothShadingEnabled) {
                GL.ShadeModel(ShadingModel.Smooth);
                OpenTK.Graphics.OpenGL.GL.Hint(HintTarget.LineSmoothHint, this.SmoothingQuality);
                OpenTK.Graphics.OpenGL.GL.Hint(HintTarget.PolygonSmoothHint, this.SmoothingQuality);
            } else {
                GL.ShadeModel(ShadingModel.Flat);
                OpenTK.Graphics.OpenGL.GL.Hint(HintTarget.LineSmoothHint, HintMode.Fastest);
                OpenTK.Graphics.OpenGL.GL.Hint(HintTarget.PolygonSmoothHint, HintMode.Fastest);
            }

            CheckForOpenGLError();
        }

        private void RaiseDrawCustomEvent(DrawHandlerEventArgs args) {

            var drawCustom = DrawCustom;
            if (drawCustom != null) drawCustom(this, args);
        }

        /// <summary>
        /// All state changes here sit inside one PushAttrib/PopAttrib. Picking passes switch off
        /// lighting, dithering, point and line smoothing and multisampling so drawn colors are not
        /// altered for readback; normal passes switch them on. Draw order is background, host
        /// content, checkerboard, axes, pivot dot and gnomon.
        /// </summary>
        private void RenderScene(DrawHandlerEventArgs args) {
            GL.PushAttrib(AttribMask.AllAttribBits);
            bool isPicking = args.Picking;

            if (!isPicking) {
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                GL.Enable(EnableCap.Dither);
                GL.ShadeModel(ShadingModel.Smooth);

                GL.Enable(EnableCap.PointSmooth);
                GL.Enable(EnableCap.LineSmooth);

                // Multisample state is changed only when the capability check allows it; otherwise
                // the context keeps its current setting.
                if (OpenGLCapabilityChecker.CanUseMultisampling) {
                    if (this.MultiSamplingEnabled) {
                        GL.Enable(EnableCap.Multisample);
                    } else {
                        GL.Disable(EnableCap.Multisample);
                    }
                }
            } else {
                GL.Disable(EnableCap.Lighting);
                GL.Disable(EnableCap.Light0);
                GL.Disable(EnableCap.Dither);
                GL.ShadeModel(ShadingModel.Flat);

                GL.Disable(EnableCap.PointSmooth);
                GL.Disable(EnableCap.LineSmooth);
                if (OpenGLCapabilityChecker.CanUseMultisampling) {
                    GL.Disable(EnableCap.Multisample);
                }
            }

            GL.Enable(EnableCap.DepthTest);


            if (!isPicking)
                DrawBackground();
            RaiseDrawCustomEvent(args);

            // Drawn in both normal and picking passes, after the host content, with depth writes
            // off inside DrawCheckerboard.
            DrawCheckerboard();
            if (this.ShowCoordinateSystem) {
                DrawAxes(isPicking);
            }        

            if (!isPicking && this.rotationCenter != null) {
                // draw rotation center
                GL.PushAttrib(AttribMask.AllAttribBits);

                // Depth testing is off so the 5 px black pivot dot stays visible even inside scene
                // geometry.
                GL.Disable(EnableCap.DepthTest);

                GL.Disable(EnableCap.Lighting);

                GL.PointSize(5f);
                GL.Color3(0f, 0f, 0f);
                GL.Begin(BeginMode.Points);
                GL.Vertex3(this.rotationCenter.X, this.rotationCenter.Y, this.rotationCenter.Z);
                GL.End();

                GL.PopAttrib();
            }

            if (!isPicking && this.ShowGnomon) {
                if (this.ShowGnomon) {
                    this.Gnomon.ShowCross(GetCameraView());
                }
            }

            GL.PopAttrib();
        }

        /// <summary>
        /// GDI+ fallback used when GL rendering throws; the text wraps inside a rectangle inset by
        /// 5 px on each side.
        /// </summary>
        private void PaintErrorText(PaintEventArgs e, string text) {
            e.Graphics.Clear(Color.Black);

            text = string.Format("OpenGL paint error!\r\n\r\n{0}", text);
            e.Graphics.DrawString(text,
                new Font("Arial", 9.75f), Brushes.OrangeRed,
                new RectangleF(5.0f, 5.0f, ClientRectangle.Width - 10, ClientRectangle.Height - 10));

        }

        /// <summary>
        /// Keeps the camera's size in step with the control, notifies listeners and restarts the
        /// one-shot timer, so a series of size changes ends in one repaint about 2 ms after the
        /// last.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            this.GetCameraView().UpdateSize(this.ClientRectangle.Width, this.ClientRectangle.Height);
            this.RaiseCameraViewChangedEvent();
            this.invalidationTimer.Stop();
            this.invalidationTimer.Start();
            base.OnSizeChanged(e);
        }

        #endregion
        #region Event handling

        public bool HasFocus { get; private set; }
        protected override void OnGotFocus(EventArgs args) {
            this.HasFocus = true;
            base.OnGotFocus(args);
        }

        /// <summary>
        /// Losing focus ends any drag: the button flags are cleared and EndPicking raises
        /// PickMouseUpCustom for a custom pick, so a button released outside the control does not
        /// leave a drag running.
        /// </summary>
        protected override void OnLostFocus(EventArgs args) {
            this.HasFocus = false;
            this.mouseDownLeft = false;
            this.mouseDownMiddle = false;
            this.mouseDownRight = false;

            EndPicking();
            Invalidate(false);
            base.OnLostFocus(args);
        }

        /// <summary>
        /// Is called when a mouse-button is pressed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e) {
            // Only the first press of a sequence captures the mouse-down position and camera
            // matrix and runs picking; further buttons pressed while one is held only set their
            // flag. With InihibitMouseRotation set, a left press does not set its flag, so no
            // left-button interaction matches, but picking still runs.
            base.OnMouseDown(e);
            if (this.inhibitMouseEvents)
                return;

            bool oldMouseDown = this.mouseDownLeft || this.mouseDownMiddle || this.mouseDownRight;

            if (e.Button == MouseButtons.Left && !this.InihibitMouseRotation) {
                this.mouseDownLeft = true;
            }

            if (e.Button == MouseButtons.Middle) {
                this.mouseDownMiddle = true;
            }

            if (e.Button == MouseButtons.Right) {
                this.mouseDownRight = true;
            }

            if (!oldMouseDown) {
                this.mouseDownPosition = e.Location;

                this.cameraTransformationSinceMouseDown = Matrix4.Identity;
                CameraView cam = this.GetCameraView();
                // Stored for UpdateRotationCenter, which measures the camera change since this
                // moment.
                this.mouseDownCameraMatrix = cam.GetLootAtMatrix() * cam.GetOrthoMatrix();

                pickingInfo = null;
                customPickingInfo = null;
                // A picking render comes first, so the framebuffer holds the picking image of the
                // scene when PickMouseDownCustom handlers and PickPoint run.
                DoOpenGL(true, null);

                if (this.PickMouseDownCustom != null) {
                    object pickedObject = null;
                    PickingMouseDownCustomHandlerEventArgs customArgs;
                    // Handlers can request another pass: when a call sets Redraw, the scene is
                    // re-rendered in picking mode with its PickedObject and the handler is called
                    // again with fresh args carrying that object, until a call leaves Redraw
                    // false. The last args supply the stored window position, picked object and
                    // whether later moves use custom drag handling.
                    do {
                        customArgs = new PickingMouseDownCustomHandlerEventArgs(
                            e,
                            this.mouseDownPosition.X,
                            this.mouseDownPosition.Y,
                            this.ClientRectangle.Width,
                            this.ClientRectangle.Height
                        );
                        customArgs.PickedObject = pickedObject;

                        this.PickMouseDownCustom(this, customArgs);

                        if (!customArgs.Redraw) {
                            break;
                        }

                        pickedObject = customArgs.PickedObject;
                        DoOpenGL(true, pickedObject, null);
                    } while (customArgs.Redraw);

                    this.customPickingInfo = new PickInformationHolder(
                        customArgs.WinX,
                        customArgs.WinY,
                        customArgs.PickedObject,
                        customArgs.TriggerPickMouseMoveEvents
                    );
                }

                // The built-in PickPoint runs unless the custom pick took over dragging; its
                // result supplies the rotation pivot in OnMouseMove.
                if (this.customPickingInfo == null || !this.customPickingInfo.UseCustomDragHandling) {

		            int pickingArea = this.MousePickingArea;
                    OpenGLUtilities.PickPoint(
                        this.mouseDownPosition.X, this.mouseDownPosition.Y, pickingArea,
                        this.ClientRectangle.Width, this.ClientRectangle.Height, out pickingInfo);
                }
            }
        }


        /// <summary>
        /// Is called when a mouse-button is lifted again
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e) {
            // Unlike OnMouseDown, the left flag is cleared regardless of InihibitMouseRotation;
            // pick state ends only once no tracked button is still held, and every release
            // repaints.
            base.OnMouseUp(e);

            if (this.inhibitMouseEvents)
                return;

            if (e.Button == MouseButtons.Left) {
                this.mouseDownLeft = false;
            }

            if (e.Button == MouseButtons.Middle) {
                this.mouseDownMiddle = false;
            }

            if (e.Button == MouseButtons.Right) {
                this.mouseDownRight = false;
            }

            if (!this.mouseDownLeft && !this.mouseDownMiddle && !this.mouseDownRight) {
                EndPicking();
            }

            Invalidate(false);
        }

        /// <summary>
        /// Raises PickMouseUpCustom with the press position and the last mouse-move position, not
        /// the release position, then resets mode, pivot and both pick results. A repeated call
        /// without a new press only repeats the resets, since customPickingInfo is null by then.
        /// </summary>
        private void EndPicking() {
            if (customPickingInfo != null) {
                if (this.PickMouseUpCustom != null) {
                    this.PickMouseUpCustom(
                        this,
                        new PickingMouseUpCustomHandlerEventArgs(
                            customPickingInfo.StartX, 
                            customPickingInfo.StartY,
                            this.lastMouseMovePosition.X,
                            this.lastMouseMovePosition.Y,
                            customPickingInfo.PickedObject
                        )
                    );
                }
            }
            this.mouseMode = CurrentMouseMode.Standard;
            this.originalRotationCenter = null;
            rotationCenter = null;
            pickingInfo = null;
            customPickingInfo = null;
        }

        /// <summary>
        /// Combines the button flags tracked by this control with the live keyboard modifiers;
        /// buttons that OnMouseDown ignored do not count.
        /// </summary>
        private MouseMoveInteraction GetCurrentMouseInteraction() {
            return new MouseMoveInteraction {
                LeftButtonPressed = this.mouseDownLeft,
                MiddleButtonPressed = this.mouseDownMiddle,
                RightButtonPressed = this.mouseDownRight,
                Alt = Control.ModifierKeys.HasFlag(Keys.Alt),
                Shift = Control.ModifierKeys.HasFlag(Keys.Shift),
                Control = Control.ModifierKeys.HasFlag(Keys.Control)
            };
        }

        /// <summary>
        /// Is called when the mouse wheel is used
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e) {
            base.OnMouseWheel(e);

            // Wheel events outside the client area are ignored.
            if (!ClientRectangle.Contains(e.Location))
                return;

            CurrentMouseWheelMode currentWheelMode;
            // The lookup includes held buttons, so with the default table turning the wheel while
            // LMB is held matches no entry and returns before any repaint; Ctrl+wheel also matches
            // nothing.
            if (!this.InteractionsOnMouseWheel.TryGetValue(GetCurrentMouseInteraction(), out currentWheelMode))
                return;

            switch (currentWheelMode) {
                case CurrentMouseWheelMode.ZoomingToPosition: {
                    // A positive Delta picks 0.8 and zero or negative picks 1.25; the inverted
                    // mode picks 0.8 only for a negative Delta, so a zero Delta gives 1.25 in
                    // both.
                    float zoomFactor = e.Delta > 0 ? defaultZoomFactor : 1.25f;
                    var newView = this.GetCameraView().ZoomToPosition(zoomFactor, new Vector2f(e.X, e.Y));
                    this.SetCameraView(newView);
                    break;
                }
                case CurrentMouseWheelMode.ZoomingToPositionInverted: {
                    float zoomFactor = e.Delta < 0 ? defaultZoomFactor : 1.25f;
                    var newView = this.GetCameraView().ZoomToPosition(zoomFactor, new Vector2f(e.X, e.Y));
                    this.SetCameraView(newView);
                    break;
                }

            }
            Invalidate(false);
        }

        /// <summary>
        /// Is called when the mouse is being moved over the OpenGL control
        /// Processes the predefined (and customized) mouse move interactions 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e) {
            // Two paths: when the custom pick asked for drag handling and a PickMouseMoveCustom
            // handler exists, each move renders a picking pass and forwards start, previous and
            // current positions to it; otherwise the interaction table selects a mode.
            // lastMouseMovePosition is updated at the end of both paths, so every delta is
            // measured since the previous move event.
            base.OnMouseMove(e);

            if (this.inhibitMouseEvents)
                return;

            bool callCustomMouseDrag = false;

            if (PickMouseMoveCustom != null && this.customPickingInfo != null && this.customPickingInfo.UseCustomDragHandling) {
                DoOpenGL(true, null);
                callCustomMouseDrag = true;
            }

            PickMouseMoveCustomEventHandler h = PickMouseMoveCustom;

            if (callCustomMouseDrag) {
                h(this, new PickingMouseMoveCustomHandlerEventArgs(
                        this.customPickingInfo.StartX,
                        this.customPickingInfo.StartY,
                        this.lastMouseMovePosition.X,
                        this.lastMouseMovePosition.Y,
                        e.Location.X,
                        e.Location.Y,
                        this.customPickingInfo.PickedObject
                    ));
                Invalidate(false);
            } else {

                CurrentMouseMode lastMouseMode = this.mouseMode;

                // We have to care here that the correct mouse mode is set according to incomplete custom MouseMove rules.
                // So we will use the predefined mouse modes for MouseMove events in cases the user hasn't defined a more
                // suitable interaction
                if (!this.InteractionsOnMouseMove.TryGetValue(GetCurrentMouseInteraction(), out this.mouseMode))
                    this.mouseMode = CurrentMouseMode.Standard;

                // A changed mode marks the start of a rotation drag or a switch between drag
                // modes, which is when the pivot is chosen.
                bool mouseModeChanged = lastMouseMode != this.mouseMode;

                switch (this.mouseMode) {
                    case CurrentMouseMode.Standard: {
                        // Hover without a tracked button: renders a picking pass, then raises
                        // MouseOverCustom with the cursor and client size, and repaints only if a
                        // handler sets TriggerInvalidate.
                        if (MouseOverCustom != null) {
                            DoOpenGL(true, null);
                            var mouseOverCustomEventArgs = new MouseOverCustomEventArgs(e.X, e.Y, 
                                this.ClientRectangle.Width, this.ClientRectangle.Height);
                            MouseOverCustom.Invoke(this, mouseOverCustomEventArgs);
                            if (mouseOverCustomEventArgs.TriggerInvalidate) {
                                Invalidate(false);
                            }
                        }
                        break;
                    }
                    case CurrentMouseMode.Panning: {
                        // Pans by the movement since the previous mouse event, both points in
                        // client pixels.
                        var view = GetCameraView().PanGlobal(new Vector2f(
                                this.lastMouseMovePosition.X, 
                                this.lastMouseMovePosition.Y),
                            new Vector2f(
                                e.X,
                                e.Y
                        ));
                        this.SetCameraView(view);
                        Invalidate(false);

                        break;
                    }
                    case CurrentMouseMode.RotatingCameraCenterXY:
                    case CurrentMouseMode.RotatingCameraCenterZ:
                    case CurrentMouseMode.RotatingWorldCenterXY:
                    case CurrentMouseMode.RotatingWorldCenterZ:
                    case CurrentMouseMode.RotatingBoundingBoxCenterXY:
                    case CurrentMouseMode.RotatingBoundingBoxCenterZ: {
                        if (mouseModeChanged) {
                            // Reset the rotation center so that is doesn't move



                            if (this.pickingInfo != null) {
                                // A scene point hit by PickPoint on mouse-down takes priority as
                                // the pivot; otherwise the mode's fallback center is used.
                                // pickingInfo is null when the custom pick took over dragging.
                                this.originalRotationCenter = new Vectorf(this.pickingInfo.ScenePoint);
                            } else {
                                switch (this.mouseMode) {
                                    case CurrentMouseMode.RotatingCameraCenterXY:
                                    case CurrentMouseMode.RotatingCameraCenterZ:
                                        this.originalRotationCenter = new Vectorf(GetCameraView().CameraCenter);
                                        break;

                                    case CurrentMouseMode.RotatingWorldCenterXY:
                                    case CurrentMouseMode.RotatingWorldCenterZ:
                                        this.originalRotationCenter = new Vectorf(CameraView.WorldCenter);
                                        break;

                                    case CurrentMouseMode.RotatingBoundingBoxCenterXY:
                                    case CurrentMouseMode.RotatingBoundingBoxCenterZ:
                                        this.originalRotationCenter = new Vectorf(GetBoundingBox().Center);
                                        break;

                                    default:
                                        throw new InvalidOperationException();
                                }
                            }

                            // Seeds rotationCenter from the new pivot, shifted by any camera
                            // change that happened since mouse-down.
                            UpdateRotationCenter(GetCameraView());
                        }

                        switch (this.mouseMode) {
                            case CurrentMouseMode.RotatingCameraCenterXY:
                            case CurrentMouseMode.RotatingWorldCenterXY:                            
                            case CurrentMouseMode.RotatingBoundingBoxCenterXY: {

                                // Vertical movement feeds the first angle argument and horizontal
                                // movement the second, both scaled by MouseRotationScale; a 10 px
                                // move to the right at 0.75 gives lngY 0 and latY 7.5.
                                float lngY = ((float)e.Y - this.lastMouseMovePosition.Y) * this.MouseRotationScale;
                                float latY = ((float)e.X - this.lastMouseMovePosition.X) * this.MouseRotationScale;
                                float angle = 0.0f;
                                CameraView newView = GetCameraView().Rotate(this.rotationCenter, lngY, latY, angle);
                                this.SetCameraView(newView);
                                break;
                            }
                            case CurrentMouseMode.RotatingCameraCenterZ:
                            case CurrentMouseMode.RotatingWorldCenterZ:
                            case CurrentMouseMode.RotatingBoundingBoxCenterZ: {
                                // Spins by the angle the cursor sweeps around the pivot's screen
                                // position, in degrees. Moves ending within about 31.6 px of it
                                // (squared distance up to 1000) are skipped, since near the pivot
                                // small moves change the angle sharply. Example: pivot at
                                // (100,100), cursor from (200,100) to (200,200): start 0, end π/4,
                                // angle2 = -45.
                                Vector2f c = OpenGLUtilities.Point3dToPoint2d(rotationCenter);

                                float x = (c - new Vector2f(e.X, e.Y)).LengthSq;
                                if (x > 1000) {
                                    double startAngle = Math.Atan2(this.lastMouseMovePosition.Y - c.Y, this.lastMouseMovePosition.X - c.X);
                                    double endAngle = Math.Atan2(e.Y - c.Y, e.X - c.X);

                                    float latY2 = 0;
                                    float lngY2 = 0;
                                    float angle2 = (float)(MW_R2D * (startAngle - endAngle));

                                    CameraView newView = GetCameraView().Rotate(this.rotationCenter, latY2, lngY2, angle2);
                                    this.SetCameraView(newView);
                                }
                                break;
                            }
                            default:
                                throw new InvalidOperationException();
                        }

                        Invalidate(false);

                        break;
                    }
                    default:
                        throw new InvalidOperationException();
                }
            }

            // store mouse position for next frame
            this.lastMouseMovePosition = e.Location;
        }
        #endregion

        #region OpenGL functions
        /// <summary>
        /// Applies the fixed front and back materials and the diffuse color of light 0; InitGL
        /// calls it once per context. Separate specular color is requested only where the
        /// capability check allows it.
        /// </summary>
        private void InitLight() {
            GL.Material(MaterialFace.Front, MaterialParameter.Ambient, front_mat_ambient);
            GL.Material(MaterialFace.Front, MaterialParameter.Shininess, front_mat_shininess);
            GL.Material(MaterialFace.Front, MaterialParameter.Specular, front_mat_specular);
            GL.Material(MaterialFace.Front, MaterialParameter.Diffuse, front_mat_diffuse);

            GL.Material(MaterialFace.Back, MaterialParameter.Ambient, front_mat_ambient_back);
            GL.Material(MaterialFace.Back, MaterialParameter.Shininess, front_mat_shininess_back);
            GL.Material(MaterialFace.Back, MaterialParameter.Specular, front_mat_specular_back);
            GL.Material(MaterialFace.Back, MaterialParameter.Diffuse, front_mat_diffuse_back);

            if (OpenGLCapabilityChecker.CanLightModelColorControl) {
                GL.LightModel(LightModelColorControl.LightModelColorControl, (int)LightModelColorControl.SeparateSpecularColor);
            }
            GL.Light(LightName.Light0, LightParameter.Diffuse, this.diffuseLight0);
        }

        /// <summary>
        /// In picking passes each of the six axis color helpers returns the color for id 0, so all
        /// axis geometry and labels are drawn in that one color.
        /// </summary>
        private Color XAxisColor(bool usePicking) {
            if (!usePicking) {
                return Color.Red;
            } else {
                return OpenGLUtilities.IdToColor(0);
            }
        }

        private Color YAxisColor(bool usePicking) {
            if (!usePicking) {
                return Color.Green;
            } else {
                return OpenGLUtilities.IdToColor(0);
            }
        }

        private Color ZAxisColor(bool usePicking) {
            if (!usePicking) {
                return Color.Blue;
            } else {
                return OpenGLUtilities.IdToColor(0);
            }
        }

        private Color XAxisColor2(bool usePicking) {
            if (!usePicking) {
                return Color.FromArgb(204, 0, 0);
            } else {
                return OpenGLUtilities.IdToColor(0);
            }
        }

        private Color YAxisColor2(bool usePicking) {
            if (!usePicking) {
                return Color.FromArgb(0, 204, 0);
            } else {
                return OpenGLUtilities.IdToColor(0);
            }
        }

        private Color ZAxisColor2(bool usePicking) {
            if (!usePicking) {
                return Color.FromArgb(0, 0, 204);
            } else {
                return OpenGLUtilities.IdToColor(0);
            }
        }

        /// <summary>
        /// Draws three axes through the origin with tick marks and optional labels. Each axis
        /// length comes from the larger absolute bound of the scene box on that axis, not from the
        /// box's width; a box from -10 to 100 gives 100.
        /// </summary>
        private void DrawAxes(bool usePicking) {
            GL.PushAttrib(AttribMask.AllAttribBits);

            GL.Disable(EnableCap.ColorMaterial);
            GL.Disable(EnableCap.Lighting);

            // Determine size of coords system from component sizes of the bounding box
            BoundingBoxf scene = this.CompleteSceneOrDefaultBoundingBox;
            float bbSizeX = Math.Max(Math.Abs(scene.LowerLeft.X), Math.Abs(scene.UpperRight.X));
            float bbSizeY = Math.Max(Math.Abs(scene.LowerLeft.Y), Math.Abs(scene.UpperRight.Y));
            float bbSizeZ = Math.Max(Math.Abs(scene.LowerLeft.Z), Math.Abs(scene.UpperRight.Z));
            decimal bbSizeXMeasured, bbSizeYMeasured, bbSizeZMeasured;

            // Tick step: start at 0.2, multiply by 5 while the extent is at least five times the
            // current value, then take one fifth. Example: extent 100 goes 0.2, 1, 5, 25 and stops
            // because 100 < 125, giving a step of 5; an extent of 0 gives 0.04. Steps are always
            // 0.04 × 5^k.
            decimal cullRange = (decimal)0.2;
            while (((decimal)bbSizeX) >= cullRange * 5) {
                cullRange *= 5;
            }
            bbSizeXMeasured = (cullRange / 5);

            cullRange = (decimal)0.2;
            while (((decimal)bbSizeY) >= cullRange * 5) {
                cullRange *= 5;
            }
            bbSizeYMeasured = (cullRange / 5);

            cullRange = (decimal)0.2;
            while (((decimal)bbSizeZ) >= cullRange * 5) {
                cullRange *= 5;
            }
            bbSizeZMeasured = (cullRange / 5);

            if (this.ShowAxisValues) {
                // Origin
                GL.Color3(Color.Black);
                this.PrintAxisValue(new Vectorf(0f, 0f, 0f), "0");
            }

            // X-axis
            String text;
            // Ticks run from one step up to, but not including, 1.5 × extent and are mirrored to
            // the negative side; extent 100 with step 5 gives 5, 10, … 145. Stepping in decimal
            // keeps repeated additions such as 0.04 exact.
            for (decimal i = bbSizeXMeasured;
                 i < 15 / (decimal)10 * (decimal)bbSizeX;
                 i += bbSizeXMeasured) {

                float pos = (float)i;
                if (this.ShowAxisValues) {
                    text = ((decimal)(float)pos).ToString();
                    GL.Color3(this.XAxisColor(usePicking));
                    this.PrintAxisValue(new Vectorf(pos, 0f, 0f), text);
                    this.PrintAxisValue(new Vectorf(-pos, 0f, 0f), "-" + text);
                }

                GL.Begin(BeginMode.Lines);
                GL.Color3(this.XAxisColor2(usePicking));
                // X and Y ticks are short segments along Z of ±2% of the Z extent; Z ticks use ±2%
                // of the Y extent instead.
                GL.Vertex3(pos, 0, (float)(bbSizeZ * 0.02));
                GL.Vertex3(pos, 0, -(float)(bbSizeZ * 0.02));
                GL.Vertex3(-pos, 0, (float)(bbSizeZ * 0.02));
                GL.Vertex3(-pos, 0, -(float)(bbSizeZ * 0.02));
                GL.End();
            }

            // y Achse
            for (decimal i = bbSizeYMeasured;
                 i < 15 / (decimal)10 * (decimal)bbSizeY;
                 i += bbSizeYMeasured) {
                float pos = (float)i;
                if (this.ShowAxisValues) {
                    text = ((decimal)(float)pos).ToString();
                    GL.Color3(this.YAxisColor(usePicking));
                    this.PrintAxisValue(new Vectorf(0f, pos, 0f), text);
                    this.PrintAxisValue(new Vectorf(0f, -pos, 0f), "-" + text);
                }

                GL.Begin(BeginMode.Lines);
                GL.Color3(this.YAxisColor2(usePicking));
                GL.Vertex3(0, pos, (float)(bbSizeZ * 0.02));
                GL.Vertex3(0, pos, -(float)(bbSizeZ * 0.02));
                GL.Vertex3(0, -pos, (float)(bbSizeZ * 0.02));
                GL.Vertex3(0, -pos, -(float)(bbSizeZ * 0.02));
                GL.End();

            }

            // z Achse
            for (decimal i = bbSizeZMeasured;
                 i < 15 / (decimal)10 * (decimal)bbSizeZ;
                 i += bbSizeZMeasured) {
                float pos = (float)i;
                if (this.ShowAxisValues) {
                    text = ((decimal)(float)pos).ToString();
                    GL.Color3(this.ZAxisColor(usePicking));
                    this.PrintAxisValue(new Vectorf(0f, 0f, pos), text);
                    this.PrintAxisValue(new Vectorf(0f, 0f, -pos), "-" + text);
                }

                GL.Begin(BeginMode.Lines);
                GL.Color3(this.ZAxisColor2(usePicking));
                GL.Vertex3(0, (float)(bbSizeY * 0.02), pos);
                GL.Vertex3(0, -(float)(bbSizeY * 0.02), pos);
                GL.Vertex3(0, (float)(bbSizeY * 0.02), -pos);
                GL.Vertex3(0, -(float)(bbSizeY * 0.02), -pos);
                GL.End();
            }

            GL.Color3(this.XAxisColor(usePicking));
            // End labels sit at 1.6 × extent, just beyond the axis lines, which end at 1.5 ×
            // extent.
            this.PrintAxisValue(new Vectorf(1.6f * bbSizeX, 0f, 0f), "+X");
            this.PrintAxisValue(new Vectorf(-1.6f * bbSizeX, 0f, 0f), "-X");

            GL.Color3(this.YAxisColor(usePicking));
            this.PrintAxisValue(new Vectorf(0f, 1.6f * bbSizeY, 0f), "+Y");
            this.PrintAxisValue(new Vectorf(0f, -1.6f * bbSizeY, 0f), "-Y");

            GL.Color3(this.ZAxisColor(usePicking));
            this.PrintAxisValue(new Vectorf(0f, 0, 1.6f * bbSizeZ), "+Z");
            this.PrintAxisValue(new Vectorf(0f, 0, -1.6f * bbSizeZ), "-Z");

            // With all three offsets zero the axis lines pass through the origin.
            float translationX = (float)0.0;
            float translationY = (float)0.0;
            float translationZ = (float)0.0;


            // x-Achse
            // y-Achse
            // z-Achse
            GL.Begin(BeginMode.Lines);

            float pos2 = 1.5f * bbSizeX;
            GL.Color3(this.XAxisColor2(usePicking));
            GL.Vertex3(pos2 + translationX, translationY, translationZ);
            GL.Vertex3(-pos2 + translationX, translationY, translationZ);

            pos2 = 1.5f * bbSizeY;
            GL.Color3(this.YAxisColor2(usePicking));
            GL.Vertex3(translationX, pos2 + translationY, translationZ);
            GL.Vertex3(translationX, -pos2 + translationY, translationZ);

            pos2 = 1.5f * bbSizeZ;
            GL.Color3(this.ZAxisColor2(usePicking));
            GL.Vertex3(translationX, translationY, pos2 + translationZ);
            GL.Vertex3(translationX, translationY, -pos2 + translationZ);

            GL.End();

            GL.PopAttrib();
        }

        /// <summary>
        /// Stops before invalidating so each resize burst produces exactly one tick.
        /// </summary>
        void invalidationTimer_Tick(object sender, EventArgs e) {
            this.invalidationTimer.Stop();
            this.Invalidate(false);
        }

        /// <summary>
        /// Draws a semi-transparent board of patternNum × patternNum cells spanning ±1.5 × the
        /// box's MaxExtent in X and Y; each cell is 2 × 1.5 × MaxExtent / 20 wide, so MaxExtent 200
        /// gives ±300 and 30-unit cells. Depth writes are off, so the board never hides later
        /// geometry, while depth testing from RenderScene still applies.
        /// </summary>
        private void DrawCheckerboard() {
            if (!ShowCheckerboard) return;

            GL.PushAttrib(AttribMask.AllAttribBits);

            GL.Enable(EnableCap.Blend);
            GL.DepthMask(false);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);


            BoundingBoxf scene = this.CompleteSceneOrDefaultBoundingBox;

            float maxExtent = scene.MaxExtent;
            float board2SideLength = maxExtent * 1.5f;
            float scale = 2.0f * board2SideLength / patternNum;

            // Min followed by Max leaves planeZ at 0.1 for any box, so the board lies 0.1 units
            // below the box bottom; LowerLeft.Z = -100 gives z = -100.1.
            float planeZ = Math.Min(0.1f, Math.Abs(scene.LowerLeft.Z * 1.1f));
            planeZ = Math.Max(0.1f, planeZ);


            float z = scene.LowerLeft.Z - planeZ;

            // The first pass draws the darker cells where x + y is odd, the second the lighter
            // cells where it is even; together they cover each cell once.
            for (int y = 0; y < patternNum; y++) {

                for (int x = (y % 2 == 0 ? 1 : 0); x < patternNum; x += 2) {
                    float v1x = -board2SideLength + x * scale;
                    float v1y = -board2SideLength + y * scale;

                    float v2x = v1x + scale;
                    float v2y = v1y;

                    float v3x = v2x;
                    float v3y = v2y + scale;

                    float v4x = v1x;
                    float v4y = v3y;

                    GL.Begin(BeginMode.Quads);
                    GL.Color4(0.7f, 0.7f, 0.7f, 0.2f);
                    GL.Vertex3(v1x, v1y, z);
                    GL.Vertex3(v2x, v2y, z);
                    GL.Vertex3(v3x, v3y, z);
                    GL.Vertex3(v4x, v4y, z);

                    GL.End();
                }
            }

            for (int y = 0; y < patternNum; y++) {

                for (int x = (y % 2 == 0 ? 0 : 1); x < patternNum; x += 2) {
                    float v1x = -board2SideLength + x * scale;
                    float v1y = -board2SideLength + y * scale;

                    float v2x = v1x + scale;
                    float v2y = v1y;

                    float v3x = v2x;
                    float v3y = v2y + scale;

                    float v4x = v1x;
                    float v4y = v3y;

                    GL.Begin(BeginMode.Quads);
                    GL.Color4(0.95f, 0.95f, 0.95f, 0.2f);
                    GL.Vertex3(v1x, v1y, z);
                    GL.Vertex3(v2x, v2y, z);
                    GL.Vertex3(v3x, v3y, z);
                    GL.Vertex3(v4x, v4y, z);

                    GL.End();
                }
            }

            GL.PopAttrib();
        }

        /// <summary>
        /// Passes the string from GL.CheckGLError to both handlers: the first has an empty body,
        /// the second throws only with ForwardExceptionOnRenderError set and a non-null error.
        /// </summary>
        private void CheckForOpenGLError() {
            String error = GL.CheckGLError(false);
            this.DebgugWinOnOpenGLError(error);
            this.ThrowExceptionOnOpenGLError(error);
        }

        private void DebgugWinOnOpenGLError(string errorMessage) {
        }

        private void ThrowExceptionOnOpenGLError(string errorMessage) {
            if (this.ForwardExceptionOnRenderError && errorMessage != null) {
                throw new InvalidOperationException("OpenGL function call failed: " + errorMessage);
            }
        }
        #endregion

        #region Overridden methods
        #region Control members
        #region Destructor/Dispose pattern
        /// <summary>
        /// The finalizer only logs when Cleanup never completed; it releases nothing itself.
        /// </summary>
        ~OpenGLViewer() {

            if (this.contextState != ContextState.CleanedUp) {
                DebugWin.WriteLine("OpenGLViewer was not cleaned up properly");
            }
        }

        /// <summary>
        /// Must run while the state is Initialized: it makes the context current, disposes the
        /// three text printers and the gnomon's resources, raises CleanupCustom, and marks
        /// CleanedUp so later paints return at once. In any other state it does nothing, so a
        /// second call has no effect.
        /// </summary>
        public virtual void Cleanup() {
            if (this.contextState == ContextState.Initialized) {
                MakeCurrent();
                if (axisValuePrinter != null) {
                    axisValuePrinter.Dispose();
                    axisValuePrinter = null;
                }

                if (fpsPrinter != null) {
                    fpsPrinter.Dispose();
                    fpsPrinter = null;
                }

                if (overlayPrinter != null) {
                    overlayPrinter.Dispose();
                    overlayPrinter = null;
                }
                this.Gnomon.Cleanup();

                if (this.CleanupCustom != null)
                    this.CleanupCustom(this, EventArgs.Empty);

                this.contextState = ContextState.CleanedUp;
            }
        }

        /// <summary>
        /// The printer is created on first use during a render, when the context is current, and
        /// disposed in Cleanup.
        /// </summary>
        private void PrintAxisValue(Vectorf pos, string text) {
            if (axisValuePrinter == null) {
                axisValuePrinter = new OpenGLText();
            }
            axisValuePrinter.Print(pos, text);
        }

        long lastRender;

        /// <summary>
        /// Formats right-aligned to width 3, so 62 prints as " 62"; FPSLocation is in overlay
        /// pixels measured from the top-left.
        /// </summary>
        private void PrintFPS(int fps) {
            if (fpsPrinter == null) {
                fpsPrinter = new OpenGLText(new Font("Consolas", 20, FontStyle.Bold));
            }

            string t = String.Format("{0,3:0}", fps);
            GL.Color3(this.FPSTextColor);
            fpsPrinter.Print(new Vectorf(this.FPSLocation.X, this.FPSLocation.Y, 0), t);
        }

        #endregion
        #endregion
        #endregion
        #region Service methods

        /// <summary>
        /// With animate the command is queued on the animator; otherwise the command computes the
        /// new view from the current bounding box at once and SetCameraView applies it and
        /// repaints.
        /// </summary>
        public void SetCameraMode(CameraModeCommand.CameraModes mode, bool animate) {
            CameraModeCommand command = new CameraModeCommand(mode);
            if (animate) {
                Animator.AddAnimation(command, animate);
                return;
            }

            CameraView newView = GetCameraView();
            newView = command.UpdateView(GetBoundingBox(), newView);
            SetCameraView(newView);
            return;
        }

        #endregion

        #region Touch Gestures
        /// <summary>
        /// Gesture ids and the begin flag compared with LegacyGestureData fields in DecodeGesture
        /// and passed to SetGestureConfig in the Load handler.
        /// </summary>
        private const int GestureIdBegin = 1;
        private const int GestureIdEnd = 2;
        private const int GestureIdZoom = 3;
        private const int GestureIdPan = 4;
        private const int GestureIdRotate = 5;
        private const int GestureIdTwoFingerTap = 6;
        private const int GestureIdPressAndTap = 7;
        private const int GestureFlagBegin = 1;

        /// <summary>
        /// Walks up the parent chain to the first Form and returns null when the chain ends without
        /// one.
        /// </summary>
        private Form GetParentForm()
        {
            Control p = this.Parent;
            while (!(p is Form)) {
                p = p.Parent;
                if (p == null) {
                    break;
                }
            }
            return p as Form;
        }

        /// <summary>
        /// Checked against Environment.OSVersion: the pointer path applies to major 6 with minor at
        /// least 2 or any major above 6. SupportsOldGestureAPI requires major at least 6 and minor
        /// at least 1, and Load and WndProc consult it only when the pointer check is false.
        /// </summary>
        private static readonly bool SupportsNewGestureAPI = (Environment.OSVersion.Version.Major >= 6 && Environment.OSVersion.Version.Minor >= 2)
                || Environment.OSVersion.Version.Major > 6;
        private static readonly bool SupportsOldGestureAPI = Environment.OSVersion.Version.Major >= 6 && Environment.OSVersion.Version.Minor >= 1;
        private readonly CameraTouchGestures cameraTouchGestures;
        /// <summary>
        /// True from the moment two touch pointers are down until all have been lifted; while true,
        /// pointer messages are consumed and mouse handling is suppressed.
        /// </summary>
        bool isInZoomPanMode;
        /// <summary>
        /// oldView and firstLength1 hold the view and pinch length at the start of a gesture, so
        /// zoom and rotate are computed from the starting view rather than step by step; oldView is
        /// reset on pointer down and up and on the legacy end gesture.
        /// </summary>
        CameraView oldView;
        double firstLength1;
        OpenGLUtilities.PickingInfo info;

        /// <summary>
        /// Handles touch before the base class. With the pointer API, down, update and up messages
        /// for touch pointers maintain pointerInfos; exactly two pointers drive UpdateTouches, any
        /// other count ends the gesture. With the legacy API, WM_GESTURE goes to DecodeGesture. A
        /// handled message skips base.WndProc and gets Result 0 for the pointer API or 1 for the
        /// legacy one.
        /// </summary>
        protected override void WndProc(ref Message m) {
            bool messageIsHandled = false;

            try {
                if (this.GesturesEnabled) {
                    // Decode the message if this is the gesture winMessage
                    if (SupportsNewGestureAPI) {
                        if (m.Msg == GestureInterop.WM_POINTERUPDATE || m.Msg == GestureInterop.WM_POINTERDOWN || m.Msg == GestureInterop.WM_POINTERUP) {
                            uint pointerId = GestureInterop.GetPointerIdFromWParam(m.WParam.ToInt32());
                            GestureInterop.PointerInfo pointerInfo = new GestureInterop.PointerInfo();
                            bool hasPointerInfo = GestureInterop.GetPointerInfo(pointerId, ref pointerInfo);

                            if (pointerInfo.PointerType == GestureInterop.PointerInputType.Touch) {

                                switch (m.Msg) {

                                    case GestureInterop.WM_POINTERDOWN: {
                                        if (hasPointerInfo) {
                                            // Dictionary.Add throws for a pointer id that is
                                            // already present; the exception ends up in the outer
                                            // catch's message box.
                                            this.pointerInfos.Add(pointerId, pointerInfo);
                                        }
                                        if (this.pointerInfos.Count == 2) {
                                            this.isInZoomPanMode = true;
                                        }
                                        this.oldView = null;
                                        break;
                                    }
                                    case GestureInterop.WM_POINTERUPDATE: {
                                        if (hasPointerInfo) {
                                            this.pointerInfos[pointerId] = pointerInfo;
                                        }
                                        break;
                                    }
                                    case GestureInterop.WM_POINTERUP: {
                                        this.pointerInfos.Remove(pointerId);
                                        if (this.pointerInfos.Count == 0) {
                                            this.isInZoomPanMode = false;
                                        }
                                        this.oldView = null;
                                        break;
                                    }
                                }

                                // Any other pointer count, including three or more, ends the
                                // camera gesture.
                                if (this.pointerInfos.Count == 2) {
                                    // now also deal with camera
                                    this.cameraTouchGestures.UpdateTouches();
                                } else {
                                    this.cameraTouchGestures.EndGesture();
                                }

                                messageIsHandled = this.isInZoomPanMode;
                            }
                            // For pointer messages from non-touch devices messageIsHandled stays
                            // false, so mouse events are re-enabled.
                            this.inhibitMouseEvents = messageIsHandled;
                        }
                    } else if (SupportsOldGestureAPI) {
                        switch (m.Msg) {
                            case LegacyGestureData.WM_GESTURE: {
                                messageIsHandled = DecodeGesture(ref m);
                                break;
                            }
                        }
                    }
                }
            } catch (Exception e) {
                // Any exception during gesture handling is shown in a message box; the message
                // still goes to base.WndProc unless it was already marked handled.
                MessageBox.Show(e.ToString());
            }

            // Only pass on control messages such as WM_SIZE or WM_PAINT.
            // Do not pass gestue messages up the parent chain, since
            // on Windows 7, some programs (such as Live Writer) won't
            // start if OpenGLViewer forwards certain gestures when a 
            // single-finger tap is entered.
            if (!messageIsHandled) {
                base.WndProc(ref m);
            }

            if (messageIsHandled) {
                m.Result = SupportsNewGestureAPI ? 0 : 1;
            }
        }

        /// <summary>
        /// The first call only records the starting view and distance; later calls zoom the
        /// starting view by start distance / current distance, so a pinch from 200 px to 100 px
        /// gives a factor of 2.0.
        /// </summary>
        private void ZoomGesture(Point center, double length) {
            if (this.oldView == null) {
                this.oldView = this.GetCameraView();
                this.firstLength1 = length;
            } else {
                float zoomFactor = (float)(this.firstLength1 / length);
                SetCameraView(oldView.ZoomToPosition(zoomFactor, new Vector2f(center.X, center.Y)));
            }
            Invalidate(false);
        }

        /// <summary>
        /// The first call records the starting view and picks the scene point under the center into
        /// info; later calls rotate the starting view about the camera up direction by the total
        /// angle of the gesture so far.
        /// </summary>
        private void RotateGesture(Point center, double angleRad) {
            if (this.oldView == null) {
                this.oldView = this.GetCameraView();
                bool picked = OpenGLUtilities.PickPoint(center.X, center.Y, out this.info);
                if (!picked) {
                    this.info = null;
                }
            } else {
                SetCameraView(oldView.RotateCameraUpDir((float)angleRad));
            }
            Invalidate(false);
        }

        #region WIN32 basic gestures
        /// <summary>
        /// Reads the gesture data for the message; returning false leaves the message to
        /// base.WndProc. Pan moves by the delta between consecutive locations, while zoom and
        /// rotate go through the start-relative helpers. The gesture info handle is closed only
        /// when GetGestureInfo succeeded.
        /// </summary>
        private bool DecodeGesture(ref Message m) {
            LegacyGestureData.GestureInfo gi;

            gi = new LegacyGestureData.GestureInfo();

            gi.Size = LegacyGestureData.GestureInfoSize;
            bool ret = LegacyGestureData.GetGestureInfo(m.LParam, ref gi);
            if (!ret) {
                // error is in GetGestureInfo - probably an unknown gesture value
                // so we don't respond to the WM_GESTURE
                return false;
            }

            switch (gi.Id) {
                case GestureIdEnd:
                    this.oldView = null;
                    break;
                case GestureIdZoom: {
                    // Only the low 32 bits of Arguments are used, as a distance here and as the
                    // angle value passed to ArgToRadians below.
                    double length = gi.Arguments & 0xFFFFFFFF;
                    Point center = new Point(gi.Location.X, gi.Location.Y);
                    // Gesture locations arrive in screen coordinates; PointToClient converts them
                    // to the client pixels ZoomToPosition works in.
                    center = this.PointToClient(center);
                    ZoomGesture(center, length);
                    break;
                }
                case GestureIdPan: {
                    // The begin message only stores the start point; each later message pans from
                    // the stored point to the new one and then makes the new point the start for
                    // the next message.
                    if (gi.Flags == GestureFlagBegin) {
                        this._ptFirst.X = gi.Location.X;
                        this._ptFirst.Y = gi.Location.Y;
                        this._ptFirst = PointToClient(this._ptFirst);
                    } else {
                        this._ptSecond.X = gi.Location.X;
                        this._ptSecond.Y = gi.Location.Y;
                        this._ptSecond = PointToClient(this._ptSecond);
                        {
                            CameraView newView = GetCameraView().PanGlobal(
                                new Vector2f(this._ptFirst.X, this._ptFirst.Y),
                                new Vector2f(this._ptSecond.X, this._ptSecond.Y)
                            );
                            this.SetCameraView(newView);
                            Invalidate();
                            this._ptFirst = this._ptSecond;
                        }
                    }
                    break;
                }
                case GestureIdRotate: {
                    this._ptFirst.X = gi.Location.X;
                    this._ptFirst.Y = gi.Location.Y;
                    this._ptFirst = PointToClient(this._ptFirst);

                    double length = LegacyGestureData.ArgToRadians(gi.Arguments & 0xFFFFFFFF);
                    this.RotateGesture(this._ptFirst, length);
                    break;
                }
                case GestureIdBegin:
                    break;

                default:
                    break;
            }

            LegacyGestureData.CloseGestureInfoHandle(m.LParam);

            return true;
        }
        #endregion


        #endregion

        #region Embedded classes
        /// <summary>
        /// Filled by OnMouseMove in Standard mode with the cursor and client size; handlers set
        /// TriggerInvalidate to get a repaint.
        /// </summary>
        public class MouseOverCustomEventArgs : EventArgs {
            public MouseOverCustomEventArgs(int winX, int winY, int width, int height) {
                this.WinX = winX;
                this.WinY = winY;
                this.Width = width;
                this.Height = height;
            }

            public int WinX { get; set; }

            public int WinY { get; set; }

            public int Width { get; set; }

            public int Height { get; set; }

            public bool TriggerInvalidate { get; set; }
        }

        /// <summary>
        /// Setters are internal, so handlers outside the assembly can only read the values;
        /// PaintArgs is null for picking renders started from the mouse handlers.
        /// </summary>
        public class DrawHandlerEventArgs : EventArgs {
            public bool Picking { get; internal set; }
            public object PickedObject { get; internal set; }
            public System.Windows.Forms.PaintEventArgs PaintArgs { get; internal set; }
        }

        /// <summary>
        /// Handlers may rewrite WinX, WinY, PickedObject and TriggerPickMouseMoveEvents, and the
        /// final values become the stored pick; Redraw asks OnMouseDown for another picking render
        /// and another call.
        /// </summary>
        public class PickingMouseDownCustomHandlerEventArgs : EventArgs {
            public PickingMouseDownCustomHandlerEventArgs(MouseEventArgs args, int winX, int winY, int width, int height) {
                this.Args = args;
                this.WinX = winX;
                this.WinY = winY;
                this.Width = width;
                this.Height = height;
            }

            public MouseEventArgs Args { get; internal set; }

            public int WinX { get; set; }

            public int WinY { get; set; }

            public int Width { get; set; }

            public int Height { get; set; }

            public bool TriggerPickMouseMoveEvents { get; set; }

            public object PickedObject { get; set; }

            public bool Redraw { get; set; }
        }

        /// <summary>
        /// Start is the position stored at mouse-down, Last the previous move event and Current
        /// this one, all in client pixels.
        /// </summary>
        public class PickingMouseMoveCustomHandlerEventArgs : EventArgs {
            public PickingMouseMoveCustomHandlerEventArgs(int startX, int startY, int lastX, int lastY, int currentX, int currentY, object pickedObject) {
                this.StartX = startX;
                this.StartY = startY;
                this.LastX = lastX;
                this.LastY = lastY;
                this.CurrentX = currentX;
                this.CurrentY = currentY;
                this.PickedObject = pickedObject;
            }

            public int StartX { get; private set; }
            public int StartY { get; private set; }
            public int LastX { get; private set; }
            public int LastY { get; private set; }
            public int CurrentX { get; private set; }
            public int CurrentY { get; private set; }
            public object PickedObject { get; private set; }
        }


        /// <summary>
        /// Last is the final mouse-move position, not the position where the button was released.
        /// </summary>
        public class PickingMouseUpCustomHandlerEventArgs : EventArgs {
            public PickingMouseUpCustomHandlerEventArgs(int startX, int startY, int lastX, int lastY, object pickedObject) {
                this.StartX = startX;
                this.StartY = startY;
                this.LastX = lastX;
                this.LastY = lastY;
                this.PickedObject = pickedObject;
            }

            public int StartX { get; private set; }
            public int StartY { get; private set; }
            public int LastX { get; private set; }
            public int LastY { get; private set; }
            public object PickedObject { get; private set; }
        }

        /// <summary>
        /// Per-press record of the custom pick. UseCustomDragHandling comes from
        /// TriggerPickMouseMoveEvents; when true it sends later moves to PickMouseMoveCustom and
        /// skips the built-in PickPoint.
        /// </summary>
        private class PickInformationHolder {
            public PickInformationHolder(int startX, int startY, object pickedObject, bool useCustomDragHandling) {
                this.StartX = startX;
                this.StartY = startY;
                this.PickedObject = pickedObject;
                this.UseCustomDragHandling = useCustomDragHandling;
            }

            public int StartX { get; private set; }

            public int StartY { get; private set; }

            public object PickedObject { get; private set; }

            public bool UseCustomDragHandling { get; set; }
        }
        #endregion
    }
}
