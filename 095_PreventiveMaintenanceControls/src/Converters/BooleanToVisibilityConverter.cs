/*
 * Maps a bound bool to a WPF Visibility for one-way bindings: true shows the element and false
 * collapses it, so it takes no layout space.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PreventiveMaintenance.Controls.Converters
{
    /// <summary>
    /// Convierte un bool en su valor de visibilidad correspondiente
    /// </summary>
    internal class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value is bool isVisible)
            {
                if (isVisible)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }

            // Any value that is not a bool, including null, gives Hidden, which unlike the false
            // case keeps the element's layout space.
            return Visibility.Hidden;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture) => throw new NotSupportedException();
    }
}
