using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Convertit une chaine de caractère en visibilité.
    /// </summary>
    [ValueConversion(typeof(string), typeof(Visibility))]
    public class StringToVisibilityConverter : IValueConverter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StringToVisibilityConverter"/> class.
        /// </summary>
        public StringToVisibilityConverter()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="_Value">The value produced by the binding source.</param>
        /// <param name="_TargetType">The type of the binding target property.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns <see langword="null" />, the valid null value is used.
        /// </returns>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // Null and empty strings both collapse the element. The direct cast means a non-string
            // value throws instead of mapping to a visibility.
            if (string.IsNullOrEmpty((string)_Value))
            {
                return Visibility.Collapsed;
            }
            else
            {
                // Whitespace-only text counts as non-empty and stays visible.
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="_Value"> The value. </param>
        /// <param name="_TargetType"> Type of the target. </param>
        /// <param name="_Parameter"> The parameter. </param>
        /// <param name="_Culture"> The culture. </param>
        /// <returns> </returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }

        #endregion Methods
    }
}
