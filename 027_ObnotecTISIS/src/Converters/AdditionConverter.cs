using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Converter to add a value to the source value(e.g. add additional rows to the grid)
    /// </summary>
    public class AdditionConverter : IValueConverter
    {
        /// <summary>
        /// Both value and parameter go through ToString and are parsed with the current culture. A
        /// null value or parameter throws.
        /// </summary>
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            var ParamValue = System.Convert.ToDouble( parameter.ToString() );
            // Example: value 3 with parameter "2" gives 5.0, returned as a double.
            var output = System.Convert.ToDouble( value.ToString() ) + ParamValue;

            return output;
        }

        // No need to implement converting back on a one-way binding 
        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
