/*
 * Converts between a Brush and its Color in both directions, falling back to black whenever the
 * input can't be read as a color.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ISOTracer.Converter
{
    public class BrushToColorConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return Colors.Black;
            }

            // Null and non-Brush values both end as black; a Brush is read through a
            // SolidColorBrush cast.
            if (_Value is Brush brush)
            {
                return ((SolidColorBrush) brush).Color;
            }
            return Colors.Black;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return new SolidColorBrush(Colors.Black);
            }
            if (!(_Value is Color color))
            {
                return new SolidColorBrush(Colors.Black);
            }
            // A Color with no converter parameter becomes a new SolidColorBrush of that color; any
            // non-null parameter gives a black brush instead.
            if (_Parameter == null)
            {
                return new SolidColorBrush(color);
            }
            return new SolidColorBrush(Colors.Black);
        }
    }
}
