/*
 * Shows a PDF background inside a file viewer control. It reports no origin and no additional view
 * info, and it fits the page by zooming to width and then to height.
 */
using ISOTracer.Controls.Background.Infos;
using System.Windows;

namespace ISOTracer.Controls.Background.Viewers
{
    public partial class PdfViewer : FileViewerControl
    {
        public PdfViewer()
        {
            InitializeComponent();
        }
        public override Point? GetOrigin()
        {
            return null;
        }

        protected override void InitializeBackground(BackgroundPlacement _Background)
        {
            if (_Background == null || string.IsNullOrEmpty(_Background.FilePath))
            {
                return;
            }
            // Before the control is loaded, opening waits for the Loaded event. The handler reads
            // the path from the BackgroundPlacement property, not from this argument.
            if (!IsLoaded)
            {
                Loaded += OnLoaded;
                return;
            }
            Viewer.OpenFile(_Background.FilePath);
            Viewer.ZoomToWidth();
            Viewer.ZoomToHeight();
        }
        public override IAdditionalViewInfo GetAdditionalInfo()
        {
            return null;
        }
        private void OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Unsubscribes first so a later Loaded event does not reopen the file.
            Loaded -= OnLoaded;
            Viewer.OpenFile(BackgroundPlacement.FilePath);
            Recenter();
        }

        public override void Rotate()
        {
            Viewer.RotateRight();
        }
        /// <summary>
        /// Uses the same width-then-height zoom as initial opening, so recentering restores the fit
        /// applied after loading.
        /// </summary>
        public override void Recenter()
        {
            Viewer.ZoomToWidth();
            Viewer.ZoomToHeight();
        }
    }
}
