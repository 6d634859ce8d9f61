/*
 * Turns a bound byte array of encoded image data into a WPF BitmapImage, and substitutes a bundled
 * error image when decoding fails. Null input returns null rather than the error image, so an
 * empty binding shows nothing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Converters
{
    public class ByteArrayToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            // The cast throws InvalidCastException for any non-null value that is not a byte
            // array.
            byte[] img = (byte[])value;

            var noImsgPath = @"/Images/errpng.png";

            BitmapImage resultBitmapImage = ByteArrayToBitmapImage(img);

            // The helper signals a decode failure by returning null, and that is the only case
            // that switches to the relative error-image URI.
            if (resultBitmapImage == null)
                resultBitmapImage = new BitmapImage(new Uri(noImsgPath, UriKind.RelativeOrAbsolute));

            return resultBitmapImage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            try
            {
                // The stream is handed to StreamSource, so it stays open for the bitmap to read
                // from.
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
                // Any exception raised while the bitmap initializes, such as for unrecognized
                // image data, is swallowed and turned into null for the caller.
                return null;
            }
        }
    }
}
