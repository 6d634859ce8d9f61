// Stand-in for MoonPdfLib's MoonPdfPanel (MoonPdfLib), not served here. Compile-only: the panel
// remembers the opened file, its zoom (kept between MinZoomFactor and MaxZoomFactor) and rotation,
// and renders no page.
using System;
using System.IO;
using System.Windows.Controls;

namespace MoonPdfLib
{
    /// <summary>Shows the pages of a PDF file. Compile-only: nothing is rendered.</summary>
    public class MoonPdfPanel : UserControl
    {
        private const double ZoomStep = 1.25;
        private double m_CurrentZoom = 1.0;

        public MoonPdfPanel()
        {
            MinZoomFactor = 0.15;
            MaxZoomFactor = 6.0;
        }

        public string CurrentSource { get; private set; }

        public double MinZoomFactor { get; set; }

        public double MaxZoomFactor { get; set; }

        public double CurrentZoom { get { return m_CurrentZoom; } }

        /// <summary>Rotation of the pages in degrees (0, 90, 180 or 270).</summary>
        public int Rotation { get; private set; }

        public void OpenFile(string pdfFilename, string password = null)
        {
            if (!File.Exists(pdfFilename)) throw new FileNotFoundException(string.Empty, pdfFilename);
            CurrentSource = pdfFilename;
            m_CurrentZoom = 1.0;
            Rotation = 0;
        }

        public void SetFixedZoom(double zoomFactor)
        {
            m_CurrentZoom = Math.Max(MinZoomFactor, Math.Min(MaxZoomFactor, zoomFactor));
        }

        public void ZoomIn()
        {
            SetFixedZoom(m_CurrentZoom * ZoomStep);
        }

        /// <summary>Zooms so that a page fills the panel's width; without rendered pages the zoom is 1.</summary>
        public void ZoomToWidth()
        {
            SetFixedZoom(1.0);
        }

        /// <summary>Zooms so that a page fills the panel's height; without rendered pages the zoom is 1.</summary>
        public void ZoomToHeight()
        {
            SetFixedZoom(1.0);
        }

        public void RotateRight()
        {
            Rotation = (Rotation + 90) % 360;
        }
    }
}
