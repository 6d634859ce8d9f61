/*
 * Maps a bound value to Visibility: only a string with non-whitespace text is Visible; null, blank
 * text or any non-string value collapses the element.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace TISIS.i40.Controls.Common
{
    public class InfoVisibilityConverter : IValueConverter
    {
        #region Methods

        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (String.IsNullOrWhiteSpace(_Value as string))
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // Works one way only; a two-way binding that pushes a value back from the target gets
            // this exception.
            throw new NotSupportedException();
        }

        #endregion
    }
}
