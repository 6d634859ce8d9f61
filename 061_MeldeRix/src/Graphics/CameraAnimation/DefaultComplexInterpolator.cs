using System.Collections.Generic;
using MeldeRix.Util;

namespace MeldeRix.Graphics.CameraAnimation
{
    /// <summary>
    /// Linear camera flight: the only interim view is the target itself, and the animator blends
    /// from the start view to it over the whole animation time.
    /// </summary>
    public class DefaultComplexInterpolator : IComplexCameraViewInterpolator
    {
        public List<CameraView> Interpolate(CameraView from, CameraView to)
        {
            return new List<CameraView> { to };
        }
    }
}
