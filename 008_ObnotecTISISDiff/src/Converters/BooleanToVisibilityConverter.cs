/*
 * Shows the element when the value is true and collapses it when the value is false or null. A
 * non-null value that is not a bool throws on the cast. ConvertBack always returns false.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISISDiff.Converters
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Value != null)
                return (bool)_Value ? Visibility.Visible : Visibility.Collapsed;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            return false;
        }
    }
}
