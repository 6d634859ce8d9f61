using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// This converter converts a value to its runtime type.
    /// </summary>
    public class DataTypeConverter : IValueConverter
    {
        #region 'IValueConverter' implementation

        /// <summary>
        /// Data Binding -> UI Binding.
        /// Converts a value to its runtime type.
        /// </summary>
        /// <param name="_Value">the value to convert</param>
        /// <param name="_TargetType">not used in this converter</param>
        /// <param name="_Parameter">not used in this converter</param>
        /// <param name="_Culture">not used in this converter</param>
        /// <returns>The runtime type instance of the given value, DoNothing if the value is null</returns>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
            => _Value?.GetType() ?? Binding.DoNothing;

        /// <summary>
        /// UI Binding -> Data Binding.
        /// <para>
        /// Not supported.
        /// </para>
        /// </summary>
        /// <param name="value">the value used to do the conversion</param>
        /// <param name="targetType">the type to convert to</param>
        /// <param name="parameter">The optional parameter to use</param>
        /// <param name="culture">The culture infos to use</param>
        /// <returns>Not supported</returns>
        /// <exception cref="NotSupportedException">This method should not be used</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

        #endregion
    }
}
