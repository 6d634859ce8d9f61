// The image of a support, as the tools view's article tiles show it: the image of the installed
// support package (the TSPK catalogue) whose support number is the code.
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Controls.AddNewArticlePackages;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    /// <summary>The images of the supports.</summary>
    public static class SupportManagementSymbols
    {
        /// <summary>The image of the package with the support number; null when no package has one.</summary>
        public static ImageSource GetSupportImage(int _SupportCode)
        {
            SupportPackage l_Package = TspkManagerService.GetTspkCatalog().MachineToolSupports.Values
                .SelectMany(_Packages => _Packages)
                .FirstOrDefault(_P => _P != null && _P.InfoPackage != null && _P.InfoPackage.SupportNumber == _SupportCode
                                      && _P.ImageBytes != null && _P.ImageBytes.Length > 0);
            if (l_Package == null)
            {
                return null;
            }
            BitmapImage l_Image = new BitmapImage();
            using (MemoryStream l_Stream = new MemoryStream(l_Package.ImageBytes))
            {
                l_Image.BeginInit();
                l_Image.CacheOption = BitmapCacheOption.OnLoad;
                l_Image.StreamSource = l_Stream;
                l_Image.EndInit();
            }
            l_Image.Freeze();
            return l_Image;
        }
    }
}
