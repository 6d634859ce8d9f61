using System;
using System.Globalization;
using System.Windows.Data;
using Singletons;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// This converter converts a boolean value to a binary value.
    /// </summary>
    public class BoolToBinaryConverter : IValueConverter
    {
        #region 'IValueConverter' implementation

        /// <summary>
        /// Data Binding -> UI Binding.
        /// Converts a boolean value to a binary value.
        /// </summary>
        /// <param name="_Value">the boolean value to convert</param>
        /// <param name="_TargetType">not used in this converter</param>
        /// <param name="_Parameter">not used in this converter</param>
        /// <param name="_Culture">not used in this converter</param>
        /// <returns>The binary value for true or false, or a fallback value if _Value is not a boolean</returns>
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // A boolean maps to one of two values read from resources; anything else, including
            // null, falls through to a separate fallback value.
            if (_Value is bool booleanValue)
                return booleanValue ? ResourceReader.ReadInt32(32800) : ResourceReader.ReadInt32(32796);
            // Fallback for non boolean input, kept distinct from the false value so the target can
            // tell a missing value apart from false.
            return ResourceReader.ReadInt32(32804);
        }

        /// <summary>
        /// UI Binding -> Data Binding.
        /// <para>
        /// Not supported.
        /// </para>
        /// </summary>
        /// <param name="_Value">the value used to do the conversion</param>
        /// <param name="_TargetType">the type to convert to</param>
        /// <param name="_Parameter">The optional parameter to use</param>
        /// <param name="_Culture">The culture infos to use</param>
        /// <returns>Not supported</returns>
        /// <exception cref="NotSupportedException">This method should not be used</exception>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture) => throw new NotSupportedException();

        #endregion
    }
}
