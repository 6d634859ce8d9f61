/*
 * Converts an integer into true only when it is strictly greater than a threshold read through
 * ResourceReader. Conversion back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Singletons;

namespace Obnotec.TISIS.Converters
{
    public class AddToolArticleEnabledConvertor : IValueConverter
    {
        public AddToolArticleEnabledConvertor() { }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int, so null or another type throws at the cast. A value
            // equal to the threshold yields false.
            if ((int)value > ResourceReader.ReadInt32(33744))
            {
                return true;
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
