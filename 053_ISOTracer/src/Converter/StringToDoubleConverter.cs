/*
 * Passes values through unchanged toward the view and parses edited text back into a double,
 * giving NaN for null or unparseable input.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ISOTracer.Converter
{
    public class StringToDoubleConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            return _Value;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if(_Value == null)
            {
                return Double.NaN;
            }
            double converted;
            if(Double.TryParse(_Value.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out converted))
            {
                return converted;
            }
            // Reached only when the current culture rejects the text; under French formatting, for
            // example, "1.5" fails above and is read here as 1.5.
            if (Double.TryParse(_Value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out converted))
            {
                return converted;
            }
            return Double.NaN;
        }
    }
}
