/*
 * A viewer that takes no action when a placement is set, and that reports no origin, no extra info
 * and no rotation. Recenter calls Reset on the Viewer element declared in its XAML, returning the
 * displayed image to that element's initial view.
 */
#region Using Directives

using System.Windows;

using ISOTracer.Controls.Background.Infos;

#endregion // Using Directives

namespace ISOTracer.Controls.Background.Viewers
{
    /// <summary>
    /// Interaction logic for ImageViewer.xaml
    /// </summary>
    public partial class ImageViewer : FileViewerControl
    {
        public ImageViewer()
        {
            this.InitializeComponent();
        }

        #region Methods

        public override Point? GetOrigin()
        {
            return null;
        }

        public override IAdditionalViewInfo GetAdditionalInfo()
        {
            return null;
        }

        protected override void InitializeBackground(BackgroundPlacement _Background)
        {
        }

        public override void Rotate()
        {
        }

        public override void Recenter()
        {
            this.Viewer.Reset();
        }

        #endregion // Methods
    }
}
