/*
 * Declares two camera contracts: a disposable view that holds a camera and reports its image size
 * through a change event, and a window bound to a client camera that can be shown, activated and
 * closed.
 */
using System;
using Obnotec.TISIS.Service;
using LanbeNor.Client;
using SolroTro.Extranet.ServiceInterface;
using Obnotec.TISIS.Monitoring.Serialization;
using SolroTro.Client;
using SolroTro.Extranet.Client;
using SolroTro.ServiceInterface;

namespace Obnotec.TISIS.Monitoring
{
    public interface ICameraView : IDisposable
    {
        TRICamera Camera { get; set; }

        double CameraImageWidth { get; }
        double CameraImageHeight { get; }

        event EventHandler<EventArgs> CameraImageSizeChanged;
    }

    public interface ICameraWindow
    {
        TRICamera ClientCamera { get; set; }

        void Close();

        bool Activate();

        void Show();
    }
}
