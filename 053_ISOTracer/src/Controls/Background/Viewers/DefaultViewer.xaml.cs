/*
 * A viewer with no origin, no additional info, no rotation and no work to do when a placement is
 * set. Its only active behaviour is Recenter, which resets zoom by setting the ZoomLevel of its
 * Viewer element to 0.
 */
#region Using Directives

using System.Windows;

using ISOTracer.Controls.Background.Infos;

#endregion // Using Directives

namespace ISOTracer.Controls.Background.Viewers
{
    /// <summary>
    /// Interaction logic for DefaultViewer.xaml
    /// </summary>
    public partial class DefaultViewer : FileViewerControl
    {
        public DefaultViewer()
        {
            this.InitializeComponent();
        }

        #region Methods

        public override Point? GetOrigin()
        {
            return null;
        }

        protected override void InitializeBackground(BackgroundPlacement _Background)
        {
        }

        public override IAdditionalViewInfo GetAdditionalInfo()
        {
            return null;
        }

        public override void Rotate()
        {
        }

        public override void Recenter()
        {
            // Viewer here is the element declared in this control's XAML, not BackgroundControl's
            // Viewer property.
            this.Viewer.ZoomLevel = 0;
        }

        #endregion // Methods
    }
}
