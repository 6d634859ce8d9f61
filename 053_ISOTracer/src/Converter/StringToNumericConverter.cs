/*
 * Passes values through unchanged toward the view and, on the way back, parses text into the first
 * numeric type that accepts it, trying double, float, long, int, short, then byte.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ISOTracer.Converter
{
    public class StringToNumericConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            return _Value;
        }
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if(_Value == null)
            {
                // Null comes back as the double 0.0.
                return 0.0;
            }
            
            double convertedDouble;
            // Parsing uses the current culture; "12" already succeeds here and returns the double
            // 12.0, not an integer type.
            if(Double.TryParse(_Value.ToString(), out convertedDouble))
            {
                return convertedDouble;
            }

            float convertedFloat;
            if (float.TryParse(_Value.ToString(), out convertedFloat))
            {
                return convertedFloat;
            }

            long convertedLong;
            if (long.TryParse(_Value.ToString(), out convertedLong))
            {
                return convertedLong;
            }

            int convertedInt;
            if (Int32.TryParse(_Value.ToString(), out convertedInt))
            {
                return convertedInt;
            }

            short convertedShort;
            if (Int16.TryParse(_Value.ToString(), out convertedShort))
            {
                return convertedShort;
            }

            byte convertedByte;
            if (Byte.TryParse(_Value.ToString(), out convertedByte))
            {
                return convertedByte;
            }
            // Text that no type accepts, such as "abc", is returned as the original object
            // unchanged.
            return _Value;
        }

    }
}
