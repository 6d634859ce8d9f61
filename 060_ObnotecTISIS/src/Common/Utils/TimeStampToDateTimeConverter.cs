using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.TISIS.Common.Utils.Extensions;


namespace Obnotec.TISIS.Common.Utils
{
    /// <summary>
    /// Binding converter that shows a stored long timestamp as a DateTime. It can be declared in
    /// XAML because it has a public parameterless constructor.
    /// </summary>
    public class TimeStampToDateTimeConverter : IValueConverter
    {
        public TimeStampToDateTimeConverter()
        {
        }

        #region Implementation of IValueConverter

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed long is converted; an int, a string, null or any other value yields
            // null, which the binding treats as the target's null value.
            if (value is not long asLong) return null;
            
            return asLong.ToDateTime();
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: a TwoWay or OneWayToSource binding throws when writing back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
