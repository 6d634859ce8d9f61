using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Views.MonitorView.Camera
{
    public partial class CameraImage
    {
        /// <summary>The control as it is rendered now (image and overlays), at 96 dpi.</summary>
        public RenderTargetBitmap RenderTargetBitmap
        {
            get
            {
                RenderTargetBitmap lBitmap = new RenderTargetBitmap((int)ActualWidth, (int)ActualHeight, 96, 96, PixelFormats.Pbgra32);
                lBitmap.Render(this);
                return lBitmap;
            }
        }
    }
}
