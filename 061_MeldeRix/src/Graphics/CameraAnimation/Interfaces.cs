using System.Collections.Generic;
using MeldeRix.Util;

namespace MeldeRix.Graphics.CameraAnimation {
    /// <summary>
    /// Interacts with the GLControl camera animator.
    /// </summary>
    internal interface ICameraAnimatorInteractor {
        /// <summary>
        /// Gets the current camera view.
        /// </summary>
        CameraView GetCameraView();
        /// <summary>
        /// Gets the bounding box of the part.
        /// </summary>
        BoundingBoxf GetBoundingBox();
        /// <summary>
        /// Sets the camera view.
        /// </summary>
        /// <param name="newView">The new view to move to.</param>
        void SetCameraView(CameraView newView);
    }

    /// <summary>
    /// A command that itself is aware of the part that the end camera view should frame and views that it should
    /// animate to.
    /// </summary>
    public interface ICameraAnimatorCommand {
        /// <summary>
        /// Updates an output view based on an input bounding box.
        /// </summary>
        /// <param name="bbox">The part bounding box.</param>
        /// <param name="view">The view to update to frame the bounding box.</param>
        /// <returns>The updated view.</returns>
        CameraView UpdateView(BoundingBoxf bbox, CameraView view);
    }

    /// <summary>
    /// Interface for interpolating two camera views.
    /// </summary>
    public interface IComplexCameraViewInterpolator {
        /// <summary>
        /// Interpolates between the two camera views.
        /// </summary>
        /// <param name="from">Starting camera view.</param>
        /// <param name="to">Ending camera view.</param>
        /// <returns>The interim camera views.</returns>
        List<CameraView> Interpolate(CameraView from, CameraView to);
    }
}
