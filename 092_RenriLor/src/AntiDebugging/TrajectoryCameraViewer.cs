/*
 * Hosts an OpenGL viewer whose zoom is driven by the mouse wheel, by a drag gated on
 * IsControlPressed, and by four zoom methods, all blocked at limits set by IsZoomedInFully and
 * IsZoomedOutFully. The main constructor applies settings read from fixed EmbeddedBlob offsets,
 * registers one mouse-move interaction and then wires two mouse handlers that share the captured
 * lastX and lastY. Zoom methods pick an anchor point and a clamped factor, wrap them in a
 * ViewZoomCommand and pass it to InstanceHolder071.Call along with the object from
 * InstanceHolder056. Changing the two limit checks changes every zoom path at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MeldeRix;
using MeldeRix.Util;
using MeldeRix.Graphics.CameraAnimation;
using MeldeRix.Graphics.OpenGL;

namespace AntiDebugging
{
    internal class TrajectoryCameraViewer : MeldeRix.Graphics.OpenGL.OpenGLViewer
    {
        private Cursor customCursor;
        private const Single ZoomStep = 0.01f;
        private const Single FarLimit = 100000000f;
        
        #region Zoom to window

        /// <summary>
        /// Captures a screen position and a zoom factor at construction so they can be applied
        /// later. UpdateView ignores bbox and builds the new view only from the incoming view, the
        /// stored zoom and the point from InstanceHolder119.Invoke(x, y).
        /// </summary>
        private class ViewZoomCommand : MeldeRix.Graphics.CameraAnimation.ICameraAnimatorCommand
        {
            private readonly int x;
            private readonly int y;
            private readonly float zoom;
                
            public ViewZoomCommand(int x, int y, float zoom)
            {
                this.x = x;
                this.y = y;
                this.zoom = zoom;
            }

            public MeldeRix.Util.CameraView UpdateView(MeldeRix.BoundingBoxf bbox, MeldeRix.Util.CameraView view)
            {
                return Token031.Call(view, zoom, InstanceHolder119.Invoke(x, y));
            }
        }

        #endregion
        
        #region Custom camera view

        public TrajectoryCameraViewer(RenriLor.TrajectoryViewer viewer)
        {
            // The cursor image comes from the byte array returned by InstanceHolder104.Invoke. The
            // MemoryStream's writable flag is an EmbeddedBlob integer compared with zero.
            this.customCursor = new Cursor(new MemoryStream(InstanceHolder104.Invoke(), EmbeddedBlob.ReadInt32(1304) != 0));

            // Each setting is read from its own EmbeddedBlob offset. Integers compared with zero
            // become booleans, and the value passed to InstanceHolder088 is cast to CameraModes.
            InstanceHolder028.Invoke(this, EmbeddedBlob.ReadInt32(1308));
            FloatSettingProxy.Invoke(this, EmbeddedBlob.ReadSingle(1312));
            SelfHolder049.Invoke(this, EmbeddedBlob.ReadInt32(1316) != 0);
            InstanceHolder083.Invoke(this, EmbeddedBlob.ReadInt32(1320) != 0);
            FlagSettingProxy.Invoke(this, EmbeddedBlob.ReadInt32(1324) != 0);
            SelfHolder021.Invoke(this, EmbeddedBlob.ReadInt32(1328) != 0);
            InstanceHolder062.Invoke(this, EmbeddedBlob.ReadInt32(1332) != 0, EmbeddedBlob.ReadInt32(1336) != 0, EmbeddedBlob.ReadInt32(1340) != 0);
            InstanceHolder088.Invoke(this, (MeldeRix.Graphics.CameraAnimation.CameraModeCommand.CameraModes)EmbeddedBlob.ReadInt32(1344), EmbeddedBlob.ReadInt32(1348) != 0);

            // Token001.Call acts on the interaction dictionary before it is fetched again. A
            // single new MouseMoveInteraction is then mapped to a CurrentMouseMode read from
            // EmbeddedBlob.
            Token001.Call(InstanceHolder008.Invoke(this));
            Dictionary<MouseMoveInteraction, CurrentMouseMode> interactions = InstanceHolder008.Invoke(this);
            MouseMoveInteraction interaction = new MouseMoveInteraction();
            SelfHolder090.Call(interaction, EmbeddedBlob.ReadInt32(1352) != 0);
            Token018.Call(interactions, interaction, (CurrentMouseMode)EmbeddedBlob.ReadInt32(1356));
            // This runs after all settings are applied and attaches the drag handlers that write
            // to the passed viewer.
            InitializeZoomOnScreen(viewer);
        }

        /// <summary>
        /// Only the cursor is created here. None of the settings, interactions or drag handlers
        /// from the other constructor are applied.
        /// </summary>
        internal TrajectoryCameraViewer(object owner)
        {
            this.customCursor = new Cursor(new MemoryStream(InstanceHolder104.Invoke(), EmbeddedBlob.ReadInt32(1360) != 0));
        }

        public void ResetView()
        {
            // Calls DoOpenGL with a flag read from EmbeddedBlob and a null second argument.
            DoOpenGL(EmbeddedBlob.ReadInt32(1132) != 0, null);
        }

        #endregion
        
        #region Overridden events

        /// <summary>
        /// The getter returns customCursor regardless of any value the setter forwarded to
        /// base.Cursor.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return this.customCursor;
            }
            set
            {
                base.Cursor = value;
            }
        }
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SelfHolder065.Invoke(EmbeddedBlob.ReadInt32(1136) != 0);
        }
        
        /// <summary> Is the camera as close as it can get? </summary>
        private bool IsZoomedInFully()
        {
            CameraView view = CameraViewProxy.Invoke(this);

            // A value below the first threshold returns an EmbeddedBlob flag outright. Only
            // otherwise is the distance from ViewDistanceProxy, passed through SelfHolder115,
            // compared with the second threshold.
            if(SelfHolder115.Invoke(Token084.Call(view)) < EmbeddedBlob.ReadSingle(1140))
            {
                return EmbeddedBlob.ReadInt32(1148) != 0;
            }

            return SelfHolder115.Invoke(ViewDistanceProxy.Call(view)) < EmbeddedBlob.ReadSingle(1144);
        }
        
        /// <summary> Is the camera as far away as it can get? </summary>
        private bool IsZoomedOutFully()
        {
            CameraView view = CameraViewProxy.Invoke(this);

            // This mirrors IsZoomedInFully with greater-than tests and its own thresholds and
            // flag.
            if(SelfHolder115.Invoke(Token084.Call(view)) > EmbeddedBlob.ReadSingle(1152))
            {
                return EmbeddedBlob.ReadInt32(1160) != 0;
            }

            return SelfHolder115.Invoke(ViewDistanceProxy.Call(view)) > EmbeddedBlob.ReadSingle(1156);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            bool zoomIn = Token014.Call(e) > EmbeddedBlob.ReadInt32(1164); // Zoom in
            bool zoomOut = Token014.Call(e) < EmbeddedBlob.ReadInt32(1168); // Zoom out
            // suppress starts from an EmbeddedBlob value and is replaced only when the wheel
            // direction has reached its matching limit. A wheel value between the two thresholds
            // sets neither direction, and base.OnMouseWheel runs only while suppress is false.
            bool suppress = (byte)EmbeddedBlob.ReadInt32(1172) != 0;

            if(zoomIn && IsZoomedInFully())
            {
                suppress = (byte)EmbeddedBlob.ReadInt32(1176) != 0;
            }

            if(zoomOut)
            {
                if(IsZoomedOutFully())
                {
                    suppress = (byte)EmbeddedBlob.ReadInt32(1180) != 0;
                }
            }

            if(!suppress)
            {
                base.OnMouseWheel(e);
            }
        }

        #endregion

        internal void ApplyCameraSettings()
        {
            // Delegates entirely to InstanceHolder052.Invoke with this viewer.
            InstanceHolder052.Invoke(this);
        }

        #region Zoom to screen

        private void InitializeZoomOnScreen(RenriLor.TrajectoryViewer viewer)
        {
            // Both handlers below capture lastX and lastY, so they share one position. It starts
            // from the InstanceHolder118 and SelfHolder058 values divided by EmbeddedBlob
            // divisors.
            Int32 lastX = InstanceHolder118.Invoke(this) / EmbeddedBlob.ReadInt32(1184);
            Int32 lastY = SelfHolder058.Invoke(this) / EmbeddedBlob.ReadInt32(1188);

            // Records the pointer position on each event registered through SelfHolder134, so the
            // next drag event measures its delta from there.
            SelfHolder134.Invoke(this, delegate(System.Object sender, MouseEventArgs args)
            {
                Point location = Token101.Call(args);
                lastX = SelfHolder089.Invoke(ref location);
                location = Token101.Call(args);
                lastY = InstanceHolder075.Invoke(ref location);
            });

            Token067.Invoke(this, delegate(System.Object sender, System.Windows.Forms.MouseEventArgs args)
            {
                // Returns early unless the value from SelfHolder114 equals the EmbeddedBlob value
                // and IsControlPressed is true.
                if((Int32)SelfHolder114.Call(args) != EmbeddedBlob.ReadInt32(1968))
                {
                    return;
                }
                
                if(this.IsControlPressed() == false)
                {
                    return;
                }
                
                int x;
                int y; 
                Boolean zoomOut;

                Point location = Token101.Call(args);
                x = SelfHolder089.Invoke(ref location);
                location = Token101.Call(args);
                y = InstanceHolder075.Invoke(ref location);
                
                // The deltas are the last position minus the current one. Moving from y=200 to
                // y=180 gives dy=20, and that dy is later added to the viewer value.
                int dx = lastX - x;
                int dy = lastY - y;
                
                // Returns when SelfHolder129 of dx exceeds that of dy. On this return lastX and
                // lastY are not updated, so the next delta is measured from the older point.
                if(SelfHolder129.Invoke(dx) > SelfHolder129.Invoke(dy))
                {
                    return;
                }

                Boolean zoomIn = dy > EmbeddedBlob.ReadInt32(1972);
                zoomOut = dy < EmbeddedBlob.ReadInt32(1976);
                
                // Both branches write InstanceHolder096(viewer) + dy back through
                // InstanceHolder021. They differ only in which limit check blocks the write.
                if(zoomIn && !this.IsZoomedInFully())
                {
                    RenriLor.TrajectoryViewer target = viewer;
                    InstanceHolder021.Call(target, InstanceHolder096.Call(target) + dy);
                }

                if(zoomOut)
                {
                    if(!this.IsZoomedOutFully())
                    {
                        RenriLor.TrajectoryViewer target = viewer;
                        InstanceHolder021.Call(target, InstanceHolder096.Call(target) + dy);
                    }
                }

                lastY = y;
                lastX = x;
            });
        }
        
        internal Boolean IsControlPressed()
        {
            // Masks the value from SelfHolder047 with one EmbeddedBlob integer and compares the
            // result with another, so bits outside the mask do not affect the outcome.
            return ((int)SelfHolder047.Invoke() & EmbeddedBlob.ReadInt32(1192)) == EmbeddedBlob.ReadInt32(1196);
        }
        
        /// <summary> Function finds the world vectors corresponding to the upper left and lower right corners
        /// of the viewport. </summary>
        
        private MeldeRix.Vector2f GetViewportCorner(Int32 left, Int32 top, Int32 right, Int32 bottom, Double[] modelMatrix, Double[] projectionMatrix) 
        {
            // Token002 maps each corner pixel to a Vectorf, using a depth value from EmbeddedBlob
            // and both matrices.
            Vectorf upperLeft = Token002.Invoke(left, top, EmbeddedBlob.ReadSingle(1200), modelMatrix, projectionMatrix);
            Vectorf lowerRight = Token002.Invoke(right, bottom, EmbeddedBlob.ReadSingle(1204), modelMatrix, projectionMatrix);

            // Width is lowerRight minus upperLeft via Token058, and height is upperLeft minus
            // lowerRight via FloatMin. Each margin is its extent divided by an EmbeddedBlob
            // divisor, and the bounds move inward by one margin per side. For example, a width of
            // 100 with a divisor of 10 puts minX and maxX 10 inside each edge.
            Single width = Token058.Call(lowerRight) - Token058.Call(upperLeft);
            Single height = FloatMin.Call(upperLeft) - FloatMin.Call(lowerRight);
            Single marginX = width / EmbeddedBlob.ReadSingle(1208);
            Single marginY = height / EmbeddedBlob.ReadSingle(1212);

            Single maxX = Token058.Call(lowerRight) - marginX;
            Single minX = Token058.Call(upperLeft) + marginX;
            Single maxY = FloatMin.Call(upperLeft) - marginY;
            Single minY = FloatMin.Call(lowerRight) + marginY;

            Single cornerX = EmbeddedBlob.ReadSingle(1216);
            Single cornerY = EmbeddedBlob.ReadSingle(1220);
            // The starting corner values from EmbeddedBlob are clamped into the inset bounds
            // before being written into a fresh Vectorf from Token059.
            GeometryHelper.ClampValue(ref cornerX, minX, maxX);
            GeometryHelper.ClampValue(ref cornerY, minY, maxY);

            Vectorf corner = Token059.Invoke(EmbeddedBlob.ReadSingle(1224), EmbeddedBlob.ReadSingle(1228), EmbeddedBlob.ReadSingle(1232));
            Token033.Call(corner, cornerX);
            InstanceHolder080.Call(corner, cornerY);

            return Token108.Invoke(corner);
        }
        
        private MeldeRix.Vector2f GetViewportCorner()
        {
            // The array sizes and GLEnum selectors come from EmbeddedBlob, and InstanceHolder058
            // fills each array. The projection array is read first but passed last to the
            // overload.
            Double[] proj_matrix = new Double[EmbeddedBlob.ReadInt32(1236)];
            Double[] model_matrix = new Double[EmbeddedBlob.ReadInt32(1240)];
            InstanceHolder058.Invoke((MeldeRix.Graphics.OpenGL.GLEnum)EmbeddedBlob.ReadInt32(1244), proj_matrix);
            InstanceHolder058.Invoke((MeldeRix.Graphics.OpenGL.GLEnum)EmbeddedBlob.ReadInt32(1248), model_matrix);

            // The right and bottom arguments come from InstanceHolder118 and SelfHolder058, the
            // same sources as the drag handler's starting position.
            return GetViewportCorner(EmbeddedBlob.ReadInt32(1252), EmbeddedBlob.ReadInt32(1256), InstanceHolder118.Invoke(this), SelfHolder058.Invoke(this), model_matrix, proj_matrix);
        }

        private void ZoomTo(Int32 x, Int32 y, Single zoom)
        {
            TrajectoryCameraViewer.ViewZoomCommand command = new TrajectoryCameraViewer.ViewZoomCommand(x, y, zoom);
            // ZoomTo does not change the view itself. It hands the command and an EmbeddedBlob
            // flag to InstanceHolder071 with the object from InstanceHolder056, and the view
            // changes only when UpdateView is called.
            InstanceHolder071.Call(InstanceHolder056.Invoke(this), command, EmbeddedBlob.ReadInt32(1260) != 0);
        }
        
        /// <summary> Keeps the zoom parameter within its limits. </summary>
        
        private float ClampZoom(float zoom)
        {
            // A zoom above the upper bound returns one EmbeddedBlob value and a zoom below the
            // lower bound returns another. Values in range pass through unchanged.
            if(zoom > EmbeddedBlob.ReadSingle(1264))
            {
                return EmbeddedBlob.ReadSingle(1268);
            }

            if(zoom < EmbeddedBlob.ReadSingle(1272))
            {
                return EmbeddedBlob.ReadSingle(1276);
            }
            
            return zoom;
        }
        internal void ZoomInAtCursor()
        {
            if(IsZoomedInFully())
            {
                return;
            }

            Vector2f upper_left_corner = this.GetViewportCorner();
            // Zooming in uses the SelfHolder082 factor directly, while both zoom-out methods
            // divide an EmbeddedBlob value by it. Each result is clamped.
            Single new_zoom = this.ClampZoom(SelfHolder082.Invoke(this));

            // The int casts truncate the corner's components, dropping any fraction.
            this.ZoomTo((int)Token079.Call(upper_left_corner), (int)Token063.Call(upper_left_corner), new_zoom);
        }
        internal void ZoomOutAtCursor()
        {
            if(IsZoomedOutFully())
            {
                return;
            }

            Vector2f upper_left_corner = this.GetViewportCorner();
            Single zoom = EmbeddedBlob.ReadSingle(1280) / SelfHolder082.Invoke(this);
            Single new_zoom = this.ClampZoom(zoom);

            this.ZoomTo((int)Token079.Call(upper_left_corner), (int)Token063.Call(upper_left_corner), new_zoom);
        }
        internal void ZoomInAtCenter()
        {
            if(IsZoomedInFully())
            {
                return;
            }

            Single new_zoom = this.ClampZoom(SelfHolder082.Invoke(this));

            // The anchor is InstanceHolder118 and SelfHolder058 divided by EmbeddedBlob divisors.
            // Integer division truncates, so if a divisor were 2, a width of 801 would give 400.
            this.ZoomTo(InstanceHolder118.Invoke(this) / EmbeddedBlob.ReadInt32(1284), SelfHolder058.Invoke(this) / EmbeddedBlob.ReadInt32(1288), new_zoom);
        }
        internal void ZoomOutAtCenter()
        {
            if(IsZoomedOutFully())
            {
                return;
            }

            Single zoom = EmbeddedBlob.ReadSingle(1292) / SelfHolder082.Invoke(this);
            Single new_zoom = this.ClampZoom(zoom);

            // The anchor is computed the same way as in ZoomInAtCenter but uses its own divisors.
            this.ZoomTo(InstanceHolder118.Invoke(this) / EmbeddedBlob.ReadInt32(1296), SelfHolder058.Invoke(this) / EmbeddedBlob.ReadInt32(1300), new_zoom);
        }

        #endregion
    }
}
