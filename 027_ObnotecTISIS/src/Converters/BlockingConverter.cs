/*
 * Ignores the source value on Convert and returns whatever the target last sent through
 * ConvertBack, or null before any ConvertBack has run.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    public class BlockingConverter : IValueConverter
    {
        /// <summary>
        /// Last target value; bindings sharing one instance share this value.
        /// </summary>
        private object MyValue;

        public BlockingConverter() { }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MyValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            MyValue = value;
            return value;
        }
    }
}
