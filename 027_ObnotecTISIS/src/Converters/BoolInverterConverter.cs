/*
 * Negates a boolean in both directions so it can serve a two-way binding. Null maps to true, and a
 * non-bool value throws at the cast.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    public class BoolInverterConverter : IValueConverter
    {
        public BoolInverterConverter() { }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // For example, false gives true and true gives false.
            return _Value != null ? (bool)_Value != true : true;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            return _Value != null ? (bool)_Value != true : true;
        }
    }
}
