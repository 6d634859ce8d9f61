// The picture of the tool positioner the print helper puts on its diagram page
// (CreateImageBlock): the document's tool systems drawn side by side, as the tool sheet draws them
// one by one, encoded as PNG.
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Controls.AddArticle;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {
        /// <summary>The document's tool systems as one PNG picture (a stream at its start); null when there is nothing to draw.</summary>
        private static Stream GetImage(ProgramDocumentBase programDocumentBase)
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (ToolSystemDisplay item in programDocumentBase.ToolSystems.OrderBy(o => o.Type).ThenBy(o => o.ObjectLayer))
            {
                ToolSystemView toolSystemView = new ToolSystemView
                {
                    MachineSettings = programDocumentBase.MachineSettings,
                    ToolCatalog = programDocumentBase.ToolDatabase.ToolCatalogs.FirstOrDefault(),
                    ToolSystem = item,
                    Document = programDocumentBase
                };
                toolSystemView.Update();
                panel.Children.Add(toolSystemView);
            }
            panel.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Size size = panel.DesiredSize;
            if (size.Width < 1 || size.Height < 1)
            {
                return null;
            }
            panel.Arrange(new Rect(size));
            panel.UpdateLayout();
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96.0, 96.0, PixelFormats.Pbgra32);
            bitmap.Render(panel);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            MemoryStream stream = new MemoryStream();
            encoder.Save(stream);
            stream.Position = 0;
            return stream;
        }
    }
}
