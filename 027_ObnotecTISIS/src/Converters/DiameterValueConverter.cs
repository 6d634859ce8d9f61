using System;
using System.Globalization;
using System.Windows.Data;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Common;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// This converter converts a diameter value to a string value.
    /// </summary>
    public class DiameterValueConverter : IMultiValueConverter
    {
        #region 'IMultiValueConverter' implementation

        /// <summary>
        /// Data Binding -> UI Binding.
        /// Converts a diameter value to a string value.
        /// </summary>
        /// <param name="_Values">the values used to do the conversion
        /// <para>
        /// values used by the conversion :<br></br>
        /// * diameterValue (double)<br></br>
        /// * axis (Axis)
        /// </para>
        /// </param>
        /// <param name="_TargetType">not used in this converter</param>
        /// <param name="_Parameter">not used in this converter</param>
        /// <param name="_Culture">not used in this converter</param>
        /// <returns>The string value</returns>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // Both values are type checked before any conversion, so an unset binding or a wrong
            // type returns the fixed fallback text instead of throwing.
            if (!(_Values[ResourceReader.ReadInt32(32808)] is double) || !(_Values[ResourceReader.ReadInt32(32812)] is Axis))
                return StringResources.ReadInternedString(77509);

            // The value is rounded before any radius scaling, so the scaling applies to the
            // rounded figure rather than the raw one.
            double diameterValue = _Values[ResourceReader.ReadInt32(32816)].ToDouble().Round();

            // After the type check above this cast cannot yield null, so the null test below only
            // guards against later changes to that check.
            Axis axis = _Values[ResourceReader.ReadInt32(32820)] as Axis;

            // Axes marked for radius conversion scale the diameter by a factor read from resources
            // before formatting; other axes show the value unchanged.
            if (axis != null && axis.IsConvertionToRadius()) diameterValue *= ResourceReader.ReadDouble(32824);

            // The prefix text is joined to the value formatted in millimetres, with the precision
            // argument read from resources.
            return StringResources.ReadInternedString(77520) + diameterValue.MilliMeterToString(ResourceReader.ReadInt32(32832));
        }

        /// <summary>
        /// UI Binding -> Data Binding.
        /// <para>
        /// Not supported.
        /// </para>
        /// </summary>
        /// <param name="value">the value used to do the conversion</param>
        /// <param name="targetTypes">the type to convert to</param>
        /// <param name="parameter">The optional parameter to use</param>
        /// <param name="culture">The culture infos to use</param>
        /// <returns>Not supported</returns>
        /// <exception cref="NotSupportedException">This method should not be used</exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();

        #endregion
    }
}
