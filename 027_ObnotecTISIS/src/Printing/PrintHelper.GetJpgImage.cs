/*
 * Builds printable content for a static helper: a horizontal header panel with text and a black
 * separator, a JPEG byte array rendered from a WPF element, and a page-breaking section that pairs
 * a localized header with an image. GetJpgImage paints the element through a VisualBrush into a
 * scaled DrawingVisual, renders that into a bitmap and encodes it. CreateImageBlock obtains an
 * image stream from GetImage on the application dispatcher and wraps it in a BitmapImage shown
 * below a header from CreateSectionHeader.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Localization;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.Windows.Documents;
using System.Windows;
using System.Printing;
using System.Drawing.Imaging;
using Obnotec.TISIS.Document;
using Bitmap = System.Drawing.Bitmap;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Forms.Integration;
using Singletons;

namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {       
        private static System.Windows.UIElement CreateLabeledPanel(string strImages)
        {
            StackPanel stack = new StackPanel();
            stack.Orientation = System.Windows.Controls.Orientation.Horizontal;
            stack.Margin = new System.Windows.Thickness(20, 20, 20, 20);
            TextBlock txtBlckHeader = new TextBlock();
            txtBlckHeader.FontSize = 16;
            txtBlckHeader.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            txtBlckHeader.Text = strImages;
            // The font family name comes from a string-resource lookup rather than a literal.
            txtBlckHeader.FontFamily = new FontFamily(StringResources.GetPropertyName(40034));
            txtBlckHeader.Margin = new System.Windows.Thickness(5);
            stack.Children.Add(txtBlckHeader);
            System.Windows.Controls.Separator separator = new System.Windows.Controls.Separator();
            separator.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            separator.Height = 1;
            separator.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            separator.Background = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            stack.Children.Add(separator);
            return stack;
        }

        /// <summary>
        /// Gets the image of the UI element to be printed as an jpeg byte array
        /// </summary>
        public static byte[] GetJpgImage(UIElement source, double scale, int quality)
        {
            // DesiredSize is only set once the element has been measured; an unmeasured element
            // reports zero, and RenderTargetBitmap rejects a zero pixel size.
            double actualHeight = source.DesiredSize.Height;
            double actualWidth = source.DesiredSize.Width;

            double renderHeight = actualHeight * scale;
            double renderWidth = actualWidth * scale;

            // For example, a 400x300 element at scale 2 gives an 800x600 bitmap at 96 DPI; the int
            // casts truncate, so 100.7 becomes 100 pixels.
            RenderTargetBitmap renderTarget = new RenderTargetBitmap((int)renderWidth, (int)renderHeight, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
            VisualBrush sourceBrush = new VisualBrush(source);

            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                // Scaling the drawing lets the rectangle be given in unscaled units yet fill the
                // larger bitmap; without it, at scale 2 the image would cover only the top-left
                // quarter.
                drawingContext.PushTransform(new ScaleTransform(scale, scale));
                drawingContext.DrawRectangle(sourceBrush, null, new System.Windows.Rect(new Point(0, 0), new Point(actualWidth, actualHeight)));
            }

            renderTarget.Render(drawingVisual);

            var encoder = new JpegBitmapEncoder();
            // JpegBitmapEncoder accepts quality levels 1 to 100 and throws for values outside that
            // range.
            encoder.QualityLevel = quality;
            encoder.Frames.Add(BitmapFrame.Create(renderTarget));

            using (MemoryStream outputStream = new MemoryStream())
            {
                encoder.Save(outputStream);
                // ToArray copies the buffer, so the returned bytes stay valid after the stream is
                // disposed.
                return outputStream.ToArray();
            }
        }

        private static Block CreateImageBlock(Document.ProgramDocumentBase programDocumentBase)
        {
            Stream pngStream = null;
            // Invoke blocks until GetImage has run on the UI thread, so pngStream is assigned
            // before the BitmapImage reads it.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => pngStream = GetImage(programDocumentBase)));
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = pngStream;
            bitmapImage.EndInit();

            Section section = new Section();
            // Starts the image on a fresh page.
            section.BreakPageBefore = true;
            section.Blocks.Add(new BlockUIContainer(CreateSectionHeader(LocalizationManager.GetLocalizedString(StringResources.GetPropertyName(40499), true))));
            section.Blocks.Add(new BlockUIContainer(new System.Windows.Controls.Image() { Source = bitmapImage }));
            return section;
        }
    }
}
