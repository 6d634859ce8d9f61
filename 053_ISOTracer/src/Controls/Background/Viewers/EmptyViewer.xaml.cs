/*
 * A placeholder viewer in which every override does nothing. GetOrigin and GetAdditionalInfo
 * return null, and Rotate, Recenter and InitializeBackground are empty. It still gets the fixed
 * size and the image generation from FileViewerControl.
 */
#region Using Directives

using System.Windows;

using ISOTracer.Controls.Background.Infos;

#endregion // Using Directives

namespace ISOTracer.Controls.Background.Viewers
{
    /// <summary>
    /// Interaction logic for EmptyViewer.xaml
    /// </summary>
    public partial class EmptyViewer : FileViewerControl
    {
        public EmptyViewer()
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

        /// <summary>
        /// Left empty, so recentring through BackgroundControl has no visible effect while this
        /// viewer is shown.
        /// </summary>
        public override void Recenter()
        {
        }

        #endregion // Methods
    }
}
