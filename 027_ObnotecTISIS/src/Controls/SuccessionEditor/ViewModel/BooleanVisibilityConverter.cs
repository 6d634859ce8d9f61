/*
 * Maps a boolean to a WPF Visibility so that true hides an element and anything else shows it.
 */
namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    #region USING

    using System;
    using System.Windows;
    using System.Windows.Data;

    #endregion

    /// <summary>
    /// Bool visibility converter.
    /// </summary>
    public class BooleanVisibilityConverter : IValueConverter
    {
        #region INTERFACE IValueConverter

        /// <inheritdoc />
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // A boxed bool passes this test; null, or a value of any other type, falls through to
            // Visible.
            if (_Value is bool?)
            {
                bool? l_Value = (bool?) _Value;
                if (l_Value.HasValue && l_Value == (!false))
                {
                    // Hidden rather than Collapsed, so the element keeps its layout space.
                    return Visibility.Hidden;
                }
            }

            return Visibility.Visible;
        }

        /// <inheritdoc />
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // Conversion is one-way only; a binding that writes back throws here.
            throw new NotSupportedException();
        }

        #endregion
    }
}
