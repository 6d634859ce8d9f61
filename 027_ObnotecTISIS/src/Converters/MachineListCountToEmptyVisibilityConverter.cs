/*
 * Maps a machine count to a Visibility, showing the bound element only when the count is zero,
 * such as a message for an empty list.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    public class MachineListCountToEmptyVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-int values, including null, fall through to Collapsed.
            if (value is int nbItems)
            {
                if (nbItems == 0)
                    return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
    }
}
