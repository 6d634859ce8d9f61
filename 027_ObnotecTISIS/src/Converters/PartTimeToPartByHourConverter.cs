/*
 * Converts a part time into parts per hour by dividing 3600 by it. Converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    public class PartTimeToPartByHourConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a boxed double, so an int or null throws. A part time of 30
            // gives 3600 / 30 = 120, and 0 gives positive infinity under double division.
            double partTime = (double)value;
            return 3600 / partTime;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
