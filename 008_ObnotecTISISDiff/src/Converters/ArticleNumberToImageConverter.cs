/*
 * Turns an article number into the image shown for it by looking up raw image bytes in
 * MainViewModel.SupportImages and decoding them into a BitmapImage. On the application's UI
 * thread, decoded images go into a static cache shared by every converter instance, so each number
 * is decoded only once there. On other threads a fresh image is built on every call and nothing is
 * cached. Numbers of zero or below, and numbers with no image data, get a placeholder loaded from
 * a relative resource path, and the placeholder is never cached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.IO;
using Obnotec.DNCLib;
using System.Windows.Threading;
using System.Windows;

namespace Obnotec.TISISDiff.Converters
{
    public class ArticleNumberToImageConverter: IValueConverter
    {     
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            int val28 = int.Parse(value.ToString());

            string uriNoImage = "../../../Resources/Supports/noimage.png";

            if (val28 > 0)
            {
                byte[] ImageData;

                // WPF images belong to the thread that created them, so only images made on the
                // application dispatcher are kept in the shared cache for later reuse.
                if (Dispatcher.CurrentDispatcher == Application.Current.Dispatcher)
                {
                    if (!s_ToolArticleImage.ContainsKey(val28))
                    {
                        if (MainViewModel.SupportImages.TryGetValue(val28, out ImageData))
                        {
                            BitmapImage image = GetBitmap(ImageData);
                            s_ToolArticleImage.Add(val28, image);
                            return image;
                        }
                        return new BitmapImage(new Uri(uriNoImage, UriKind.Relative));
                    }
                    return s_ToolArticleImage[val28];
                }
                else
                {                    
                    if (MainViewModel.SupportImages.TryGetValue(val28, out ImageData))
                        return GetBitmap(ImageData);
                    return new BitmapImage(new Uri(uriNoImage, UriKind.Relative)); 
                }                
            }
            return new BitmapImage(new Uri(uriNoImage, UriKind.Relative));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();            
        }

        private BitmapImage GetBitmap(byte[] data)
        {
            try
            {
                MemoryStream stream = new MemoryStream();
                stream.Write(data, 0, data.Length);
                // Write leaves the position at the end of the stream, so the stream is rewound to
                // let the decoder read the bytes from the start.
                stream.Position = 0;
                BitmapImage BI = new BitmapImage();
                BI.BeginInit();
                BI.StreamSource = stream;
                BI.EndInit();
                return BI;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static Dictionary<int, BitmapImage> s_ToolArticleImage = new Dictionary<int, BitmapImage>();
    }
}
