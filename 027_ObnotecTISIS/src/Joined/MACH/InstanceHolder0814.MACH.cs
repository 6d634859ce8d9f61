using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Views.MonitorView.Camera;

namespace Singletons
{
    /// <summary>The camera a camera window shows (its <see cref="CameraWindow.ClientCamera"/>).</summary>
    internal static partial class InstanceHolder0814
    {
        public static TRICamera Get(CameraWindow _Window)
        {
            return _Window.ClientCamera;
        }
    }

    /// <summary>Lets go of the camera of a closed camera window: its stream is no longer received.</summary>
    internal static partial class ProbeStamp
    {
        public static void Invoke(TRICamera _Camera)
        {
            _Camera.Dispose();
        }
    }
}
