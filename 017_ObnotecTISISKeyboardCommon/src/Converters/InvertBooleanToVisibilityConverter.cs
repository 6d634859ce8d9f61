/*
 * Converts a boolean to the opposite of the usual Visibility, so true hides the element and false
 * shows it. Converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Obnotec.TISIS.Keyboard.Common.Converters
{
    public class InvertBooleanToVisibilityConverter : IValueConverter
    {
        public InvertBooleanToVisibilityConverter()
        {
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (!(_Value is bool)) throw new ArgumentException("Enter a Boolean value !!");
            // Collapsed is used rather than Hidden, so the hidden element also gives up its layout
            // space.
            return ((bool)_Value ? Visibility.Collapsed : Visibility.Visible);
        }
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            return null;
        }
    }
}
