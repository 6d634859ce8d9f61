/*
 * Defines the camera commands the animator applies. Each command takes the model bounding box and
 * the current target view and returns a new view without touching the camera. Because commands are
 * plain transforms, they can be nested, as FitToScreenAfterwardsCommand does, and the animator
 * feeds each result into the next command of a batch. CameraModeCommand maps a fixed set of zoom,
 * pan, rotate and standard-view modes to CameraView operations.
 */
using System;
using System.Drawing;
using MeldeRix.Util;

namespace MeldeRix.Graphics.CameraAnimation
{
    /// <summary>
    /// Returns the view zoomed to the rectangle given at construction; the bounding box is not
    /// used.
    /// </summary>
    public class ZoomToWindowCommand : ICameraAnimatorCommand
    {
        private Rectangle zoomToRectangle;

        public ZoomToWindowCommand(Rectangle zoomToRectangle)
        {
            this.zoomToRectangle = zoomToRectangle;
        }

        #region ICameraAnimatorCommand Members

        public CameraView UpdateView(BoundingBoxf bbox, CameraView view)
        {
            return view.ZoomToWindow(zoomToRectangle);
        }

        #endregion
    }

    /// <summary>
    /// Fits the incoming view to the model bounding box, keeping whatever orientation that view
    /// already has.
    /// </summary>
    public class FitToScreenCommand : ICameraAnimatorCommand
    {
        #region ICameraAnimatorCommand Members

        public CameraView UpdateView(BoundingBoxf bbox, CameraView view)
        {
            return view.FitToScreen(bbox);
        }

        #endregion
    }

    /// <summary>
    /// Ignores both inputs and returns the stored view, so it overrides any commands applied
    /// earlier in the same batch.
    /// </summary>
    public class SetCameraViewCommand : ICameraAnimatorCommand
    {
        private CameraView cameraView;
        public SetCameraViewCommand(CameraView cameraView)
        {
            this.cameraView = cameraView;
        }

        #region ICameraAnimatorCommand Members

        public CameraView UpdateView(BoundingBoxf bbox, CameraView view)
        {
            return cameraView;
        }

        #endregion
    }

    /// <summary>
    /// Runs the wrapped command first and then fits its result to the bounding box, so the fit
    /// frames the position or orientation that command produced.
    /// </summary>
    public class FitToScreenAfterwardsCommand : ICameraAnimatorCommand
    {
        private ICameraAnimatorCommand command;
        public FitToScreenAfterwardsCommand(ICameraAnimatorCommand command)
        {
            this.command = command;
        }

        #region ICameraAnimatorCommand Members

        public CameraView UpdateView(BoundingBoxf bbox, CameraView view)
        {
            view = command.UpdateView(bbox, view);
            return view.FitToScreen(bbox);
        }

        #endregion
    }

    /// <summary>
    /// Each mode is a fixed-size step; repeated commands accumulate because each one works on the
    /// previous target view.
    /// </summary>
    public class CameraModeCommand : ICameraAnimatorCommand
    {
        public enum CameraModes
        {
            ZoomIn,
            ZoomOut,
            PaneUp,
            PaneDown,
            PaneLeft,
            PaneRight,
            RotateCenterUp,
            RotateCenterDown,
            RotateCenterLeft,
            RotateCenterRight,
            ViewFit,
            ViewFront,
            ViewBack,
            ViewTop,
            ViewBottom,
            ViewLeft,
            ViewRight,
            ViewIso,
            ViewFrontAndFit,
            ViewBackAndFit,
            ViewTopAndFit,
            ViewBottomAndFit,
            ViewLeftAndFit,
            ViewRightAndFit,
            ViewIsoAndFit
        }

        public CameraModeCommand(CameraModes mode)
        {
            Mode = mode;
        }

        public CameraModes Mode { get; private set; }

        #region ICameraAnimatorCommand Members

        public CameraView UpdateView(BoundingBoxf bbox, CameraView CurrentView)
        {
            switch (Mode)
            {
                case CameraModes.ZoomIn:
                {
                    // 0.8 and 1.25 are reciprocals, so zooming in and then out gives 0.8 × 1.25 =
                    // 1, the starting scale.
                    const float ZOOM_FACTOR = 0.8f;
                    var view = CurrentView.Zoom(ZOOM_FACTOR);
                    return view;
                }
                case CameraModes.ZoomOut:
                {
                    const float ZOOM_FACTOR = 1.25f;
                    var view = CurrentView.Zoom(ZOOM_FACTOR);
                    return view;
                }
                case CameraModes.PaneUp:
                {
                    // Pans in the view's local frame by 2 units; the four pan modes differ only in
                    // the axis and sign of this vector.
                    var trans = new Vector2f(0f, 2.0f);
                    var view = CurrentView.PanLocal(trans);
                    return view;
                }
                case CameraModes.PaneDown:
                {
                    var trans = new Vector2f(0f, -2.0f);
                    var view = CurrentView.PanLocal(trans);
                    return view;
                }
                case CameraModes.PaneLeft:
                {
                    var trans = new Vector2f(-2.0f, 0f);
                    var view = CurrentView.PanLocal(trans);
                    return view;
                }
                case CameraModes.PaneRight:
                {
                    var trans = new Vector2f(2.0f, 0f);
                    var view = CurrentView.PanLocal(trans);
                    return view;
                }
                case CameraModes.RotateCenterUp:
                {
                    // Rotates about the world centre by 2 in the first angle argument for up and
                    // down and in the second for left and right; the sign picks the direction.
                    var view = CurrentView.Rotate(CameraView.WorldCenter, -2, 0, 0);

                    return view;
                }
                case CameraModes.RotateCenterDown:
                {
                    var view = CurrentView.Rotate(CameraView.WorldCenter, 2, 0, 0);
                    return view;
                }
                case CameraModes.RotateCenterLeft:
                {
                    var view = CurrentView.Rotate(CameraView.WorldCenter, 0, -2, 0);
                    return view;
                }
                case CameraModes.RotateCenterRight:
                {
                    var view = CurrentView.Rotate(CameraView.WorldCenter, 0, 2, 0);
                    return view;
                }
                // Each standard view pairs a view direction with an up vector perpendicular to it.
                // The AndFit variant shares the case and chooses the fit by comparing Mode. Front
                // looks along +Y with Z up.
                case CameraModes.ViewFront:
                case CameraModes.ViewFrontAndFit:
                {
                    var viewDirection = new Vectorf(0.0F, 1.0F, 0.0F);
                    var upDir = new Vectorf(0.0F, 0.0F, 1.0F);
                    return ApplyNewView(CurrentView, bbox, viewDirection, upDir, Mode == CameraModes.ViewFrontAndFit);
                }
                case CameraModes.ViewBack:
                case CameraModes.ViewBackAndFit:
                {
                    var viewDirection = new Vectorf(0.0F, -1.0F, 0.0F);
                    var upDir = new Vectorf(0.0F, 0.0F, 1.0F);
                    return ApplyNewView(CurrentView, bbox, viewDirection, upDir, Mode == CameraModes.ViewBackAndFit);
                }
                case CameraModes.ViewTop:
                case CameraModes.ViewTopAndFit:
                {
                    // Top looks down −Z with +Y up, and bottom reverses both vectors.
                    var viewDirection = new Vectorf(0.0F, 0.0F, -1.0F);
                    var upDir = new Vectorf(0.0F, 1.0F, 0.0F);
                    return ApplyNewView(CurrentView, bbox, viewDirection, upDir, Mode == CameraModes.ViewTopAndFit);
                }
                case CameraModes.ViewBottom:
                case CameraModes.ViewBottomAndFit:
                {
                    var viewDirection = new Vectorf(0.0F, 0.0F, 1.0F);
                    var upDir = new Vectorf(0.0F, -1.0F, 0.0F);
                    return ApplyNewView(CurrentView, bbox, viewDirection, upDir,
                                        Mode == CameraModes.ViewBottomAndFit);
                }
                case CameraModes.ViewLeft:
                case CameraModes.ViewLeftAndFit:
                {
                    var viewDirection = new Vectorf(1.0F, 0.0F, 0.0F);
                    var upDir = new Vectorf(0.0F, 0.0F, 1.0F);
                    return ApplyNewView(CurrentView, bbox, viewDirection, upDir, Mode == CameraModes.ViewLeftAndFit);
                }
                case CameraModes.ViewRight:
                case CameraModes.ViewRightAndFit:
                {
                    var viewDirection = new Vectorf(-1.0F, 0.0F, 0.0F);
                    var upDir = new Vectorf(0.0F, 0.0F, 1.0F);
                    return ApplyNewView(CurrentView, bbox, viewDirection, upDir, Mode == CameraModes.ViewRightAndFit);
                }
                case CameraModes.ViewIso:
                case CameraModes.ViewIsoAndFit:
                {
                    // The up vector is perpendicular to the direction: (−1)(−1) + (1)(1) + (−1)(2)
                    // = 0.
                    var viewDirection = new Vectorf(-1.0F, 1.0F, -1.0F);
                    var upDir = new Vectorf(-1.0F, 1.0F, 2.0F);
                    return ApplyNewView(CurrentView, bbox, viewDirection, upDir, Mode == CameraModes.ViewIsoAndFit);
                }
                case CameraModes.ViewFit:
                {
                    var view = CurrentView.FitToScreen(bbox);
                    return view;
                }
                // Every enum member has a case above, so only a value cast from an integer outside
                // the enum reaches here.
                default:
                    {
                        throw new NotImplementedException(Enum.GetName(typeof(CameraModes), Mode) +
                                                          " is not yet implemented");
                    }
            }
        }

        private CameraView ApplyNewView(CameraView CurrentView, BoundingBoxf bbox, Vectorf viewDirection, Vectorf upDir,
                                        bool fitToScreen)
        {
            // The fit runs after the new orientation is set, so it frames the model as seen from
            // the new direction.
            var view = CurrentView.SetViewDirUp(viewDirection, upDir);
            if (fitToScreen) 
                view = view.FitToScreen(bbox);
            return view;
        }

        #endregion
    }
}
