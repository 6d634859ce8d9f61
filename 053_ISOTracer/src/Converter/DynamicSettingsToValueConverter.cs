/*
 * Turns the shared DynamicSettings into the brush for one function, with the converter parameter
 * naming the function key, such as "G1"; wrong input gives black.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using ISOTracer.Data.Settings;
using ISOTracer.Parser;

namespace ISOTracer.Converter
{
    public class DynamicSettingsToValueConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if(_Value is DynamicSettings dynamicSettings && _Parameter != null)
            {
                // Reads the function's "Color" entry, takes its StringColor property and converts
                // it to SolidColorBrush; a missing entry or a failed conversion returns null
                // rather than black.
                return dynamicSettings.GetFunctionSetting<SolidColorBrush>(_Parameter.ToString(), "Color", "StringColor");
            }
            return new SolidColorBrush(Colors.Black);
        }
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }
    }
}
