// The pictures of the assistant parameters (AssistantParameter.ImageName): a picture file, or a picture of
// the application's resources (pack URI). A name that is empty or that names no picture shows none.
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    internal static class ProjectPicturesManager
    {
        /// <summary>The name is empty, or names neither a picture file nor a picture of the application.</summary>
        internal static bool IsNameEmptyOrUnkown(string _Name)
        {
            if (string.IsNullOrWhiteSpace(_Name))
            {
                return true;
            }
            if (File.Exists(_Name))
            {
                return false;
            }
            try
            {
                return Application.GetResourceStream(ResourceUri(_Name)) == null;
            }
            catch (IOException)
            {
                return true;
            }
            catch (InvalidOperationException)
            {
                return true;
            }
            catch (UriFormatException)
            {
                return true;
            }
        }

        /// <summary>The picture the name gives (file or application resource).</summary>
        internal static ImageSource GetPicture(string _Name)
        {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = File.Exists(_Name) ? new Uri(Path.GetFullPath(_Name)) : ResourceUri(_Name);
            image.EndInit();
            image.Freeze();
            return image;
        }

        private static Uri ResourceUri(string _Name)
        {
            return new Uri("pack://application:,,,/" + _Name.TrimStart('/'), UriKind.Absolute);
        }
    }
}
