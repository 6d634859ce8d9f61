using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace TISIS.i40.Controls.SynchronizedScrollViews
{
    /// <summary>
    /// Converts down from the Visibility of a ScrollBar to the vertical Padding to be applied
    /// to a ScrollViewer based upon whether the ScrollBar is Visible or Collapsed.
    /// </summary>
    public class VisibilityToVerticalPaddingConverter: IValueConverter
    {
        /// <summary>
        /// Only Visible yields padding, so both Hidden and Collapsed give zero; any non-Visibility
        /// input throws.
        /// </summary>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (!(_Value is Visibility))
                throw new ArgumentException("Invalid type for argument _Value");
            
            Visibility helperScrollBarVisibility = (Visibility) _Value;

            // The 14 at the bottom is the room reserved for a visible horizontal scrollbar,
            // keeping the neighbouring view's content aligned with the scrolled one.
            return helperScrollBarVisibility == Visibility.Visible ? new Thickness(0, 0, 0, 14) : new Thickness(0, 0, 0, 0);
        }
        
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }
    }
}
