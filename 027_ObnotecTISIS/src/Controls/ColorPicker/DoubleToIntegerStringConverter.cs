using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.ColorPicker
{
    /// <summary>
    /// Value converter that converts double to an integer in a string representation.
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class DoubleToIntegerStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts a double value to an int in a string representation.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Value must be a boxed double; the cast truncates toward zero, so 12.9 gives "12" and
            // -3.7 gives "-3".
            int intValue = (int)(double)value;
            return intValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses a number from a string representation and stores the value as a double.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string stringValue = (string)value;
            double result = 0;
            // Parsing uses the current culture, not the culture argument; null or unparsable text
            // yields 0.
            if (!double.TryParse(stringValue, out result))
                result = 0;
            return result;
        }
    }
}
