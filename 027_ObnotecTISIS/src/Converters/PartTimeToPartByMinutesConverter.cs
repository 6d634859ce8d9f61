/*
 * Converts a part time into parts per minute by dividing 60 by it. Converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    public class PartTimeToPartByMinutesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a boxed double. A part time of 30 gives 60 / 30 = 2, and 0
            // gives positive infinity rather than an exception.
            double partTime = (double)value;
            return 60 / partTime;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
