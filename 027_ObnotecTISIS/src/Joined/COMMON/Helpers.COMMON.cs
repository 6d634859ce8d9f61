// Helpers the program names without declaring them: XML files read/written with XmlSerializer, and a bitmap
// read from a stream.
using System.IO;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace Obnotec.TISIS
{
    internal static class XmlHelper
    {
        public static T Deserialize<T>(string _FilePath)
        {
            using (FileStream stream = File.OpenRead(_FilePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void Serialize<T>(T _Object, string _FilePath)
        {
            using (FileStream stream = File.Create(_FilePath))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, _Object);
            }
        }
    }

    internal static class ImageHelper
    {
        public static BitmapImage LoadBitmapImageFromStream(Stream _Stream)
        {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = _Stream;
            image.EndInit();
            return image;
        }

        /// <summary>True when the file's extension is one of the picture formats WPF decodes.</summary>
        public static bool IsImageFile(string _FilePath)
        {
            string l_Extension = Path.GetExtension(_FilePath ?? string.Empty).ToLowerInvariant();
            switch (l_Extension)
            {
                case ".bmp":
                case ".gif":
                case ".ico":
                case ".jpeg":
                case ".jpg":
                case ".png":
                case ".tif":
                case ".tiff":
                case ".wdp":
                    return true;
                default:
                    return false;
            }
        }
    }
}
