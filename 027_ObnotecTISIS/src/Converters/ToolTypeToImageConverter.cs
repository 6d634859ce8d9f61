/*
 * Turns any non-null value into an image from Images/TypeCutting, naming the file after the
 * value's text.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Converters
{
    public class ToolTypeToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // ToString gives the file name, so a value X loads Images/TypeCutting/X.png; no
                // image is cached, and null yields null.
                string valueString = value.ToString();
                return new BitmapImage(new Uri($"pack://application:,,,/Images/TypeCutting/{valueString}.png"));
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
    }
}
