/*
 * Binding converter that turns a Visibility into padding: Visible gives zero thickness, while
 * Hidden or Collapsed gives 5 units on the left and right only.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Common.Controls.SynchronizedScrollViews
{
    public class VisibilityToHorizontalPaddingConverter : IValueConverter
    {
        #region Constructors
        public VisibilityToHorizontalPaddingConverter()
        {
        }
        #endregion Constructors

        #region Methods
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // Any value that is not a Visibility, null included, throws instead of falling back to
            // a default.
            if (!(_Value is Visibility))
            {
                throw new ArgumentException("value must be of type Visibility");
            }

            if ((Visibility)_Value == Visibility.Visible)
            {
                return (new Thickness(0, 0, 0, 0));
            }
            else
            {
                return (new Thickness(5, 0, 5, 0));
            }
        }

        /// <summary>
        /// Converting back is not supported, so this converter only suits one-way bindings.
        /// </summary>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
        #endregion Methods
    }
}
