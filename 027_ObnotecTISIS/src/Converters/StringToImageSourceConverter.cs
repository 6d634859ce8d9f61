/*
 * Builds a BitmapImage from a path string, resolved as a pack URI against the application's own
 * resources.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Converters
{
    public class StringToImageSourceConverter : IValueConverter
    {
        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string, non-null value throws at this cast; nothing is cached, so each call
            // creates a new BitmapImage.
            string path = (string)value;
            return new BitmapImage(new Uri($"pack://application:,,,/{path}"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();

        #endregion Public Methods
    }
}
