using LanbeNor.Client.SubCam;

namespace Obnotec.TISIS.Monitoring
{
    /// <summary>
    /// The camera client API the main program's monitor view uses: the client camera is the
    /// subscriber of the stream, views and windows attach to it.
    /// </summary>
    public partial class TRICamera
    {
        /// <summary>Property name the client camera raises when the drawing widgets must be redrawn.</summary>
        public const string RefreshDrawingClients = "RefreshDrawingClients";

        /// <summary>The camera client (subscriber of the stream) of this camera.</summary>
        public Subscriber ClientCamera
        {
            get { return m_Subscriber; }
        }

        /// <summary>Asks the views of the client camera to redraw their drawing widgets.</summary>
        public void RefreshClientWidgets(ICameraView _View)
        {
            if (m_Subscriber != null)
            {
                m_Subscriber.RaisePropertyChanged(RefreshDrawingClients);
            }
        }

        /// <summary>Shows this camera in a window of its own.</summary>
        public void ShowInWindow(ICameraWindow _Window)
        {
            _Window.ClientCamera = this;
            _Window.Show();
            _Window.Activate();
        }

        /// <summary>The owning view lets the camera go: the stream is no longer received.</summary>
        public void Release(ICameraView _Owner)
        {
            Stop();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
