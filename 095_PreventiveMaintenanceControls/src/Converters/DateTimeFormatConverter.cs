/*
 * Formats bound DateTime values with the StringFormat property, and passes any other value through
 * unchanged. The conversion is one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PreventiveMaintenance.Controls.Converters
{
    internal class DateTimeFormatConverter : IValueConverter
    {
        /// <summary>
        /// With the default empty format, DateTime.ToString uses the general "G" pattern.
        /// </summary>
        public string StringFormat { get; set; } = "";

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value is DateTime)
            {
                DateTime date = (DateTime)_Value;
                // The binding's _Culture is ignored, so the current thread culture decides the
                // output.
                return date.ToString(StringFormat);
            }
            return _Value;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
