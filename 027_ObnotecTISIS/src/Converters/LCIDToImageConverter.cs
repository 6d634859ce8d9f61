/*
 * Maps an integer locale id to an image by formatting the id into the application's LCID image
 * path pattern. If building the image throws, the no-picture resource is used instead. Non-int
 * values pass through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Converters
{
    public class LCIDToImageConverter : IValueConverter
    {
        public LCIDToImageConverter() { }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string _ImageRessource;
            object _ReturnValue;

            if (value is int)
            {
                int _ProgramLCID = (int)value;

                // The id fills the pattern's format placeholder, so 1031 puts "1031" into the
                // path.
                _ImageRessource = string.Format(Context.ApplicationContext.Language.LCIDImagePath, _ProgramLCID);
                try
                {
                    _ReturnValue = new BitmapImage(new Uri(_ImageRessource));
                }
                catch (Exception)
                {
                    // The fallback image is built outside any try, so a failure here propagates.
                    _ImageRessource = Resources.ImageNoPicture;
                    _ReturnValue = new BitmapImage(new Uri(_ImageRessource));
                }
            }
            else
            {
                return value;
            }

            return _ReturnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
