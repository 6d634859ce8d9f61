/*
 * Supplies the image for a SupportSettings entry. Tool articles use the tool image from the tool
 * manager service, other articles use the support image from the tool article manager service, and
 * a bundled generic support icon stands in when no data exists. Tool images are decoded once and
 * kept in a static dictionary keyed by ArticleId, shared by every instance of the converter.
 * Support images are fetched and decoded on every call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Controls.SupportManagement;

namespace Obnotec.TISIS.Converters
{
    public class SupportSettingsToImageConverter : IValueConverter
    {
        /// <summary>
        /// Convert adds to this cache but never removes or replaces an entry, so a tool keeps its
        /// first decoded bitmap for as long as its entry stays in the dictionary.
        /// </summary>
        public static Dictionary<int, BitmapImage> s_ToolArticleImage = new Dictionary<int, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            // The cast throws InvalidCastException for any non-null value that is not
            // SupportSettings.
            SupportSettings ss = (SupportSettings)value;

            string supportImagePath = @"/Images/MachineToolIcons/Support/suport_client.png";

            //safety:
            if (ss.ArticleId > 0)
            {
                if (ss.TypeId == (int)ArticleTypeId.Tool)
                {
                    if (s_ToolArticleImage.ContainsKey(ss.ArticleId) == false)
                    {
                        // The service is called only on a cache miss. If it returns no bytes,
                        // ArticlePreviewPhotoPath, which is itself a byte array here, is tried
                        // next.
                        byte[] img = Package.Package.Instance.TisisService.ToolManagerService.GetToolImageByToolId(ss.ArticleId);

                        if (img != null)
                        {
                            BitmapImage bmpImg = ByteArrayToBitmapImage(img);
                            s_ToolArticleImage.Add(ss.ArticleId, bmpImg);
                        }
                        else if (ss.ArticlePreviewPhotoPath != null)
                        {
                            BitmapImage bmpImg = ByteArrayToBitmapImage(ss.ArticlePreviewPhotoPath);
                            s_ToolArticleImage.Add(ss.ArticleId, bmpImg);
                        }
                        else
                        {
                            // When neither source has bytes, the generic icon is returned without
                            // caching, so the service is asked again on the next conversion.
                            return new BitmapImage(new Uri(supportImagePath, UriKind.RelativeOrAbsolute));
                        }
                    }

                    // Example: two rows for tool 42 call the service once, and the second row gets
                    // the bitmap already cached under 42.
                    return s_ToolArticleImage[ss.ArticleId];
                }
                else
                {
                    // Non-tool articles bypass the cache, so each conversion calls the service and
                    // decodes the image afresh.
                    byte[] img = Package.Package.Instance.TisisService.ToolArticleManagerService.GetSupportImageById(ss.ArticleId);

                    if (img != null)
                    {
                        return ByteArrayToBitmapImage(img);
                    }
                    else
                    {
                        return new BitmapImage(new Uri(supportImagePath, UriKind.RelativeOrAbsolute));
                    }
                }
            }
            else
            {
                // This branch is reached for an ArticleId of zero or less, so neither service is
                // called.
                return new BitmapImage(new Uri(supportImagePath, UriKind.RelativeOrAbsolute));
            }               
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Identical to the helper in ByteArrayToImageConverter: returns a decoded bitmap, or null
        /// if any exception occurs while reading the bytes.
        /// </summary>
        private BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            try
            {
                MemoryStream stream = new MemoryStream();
                stream.Write(byteArray, 0, byteArray.Length);
                stream.Seek(0, SeekOrigin.Begin);

                BitmapImage bitmapimage = new BitmapImage();
                bitmapimage.BeginInit();
                bitmapimage.StreamSource = stream;
                bitmapimage.EndInit();
                return bitmapimage;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
