using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Temps restant estimé pour la production avant sa fin.
    /// </summary>
    public class ProductionInfoToRemainingTimeMultiConverter : IMultiValueConverter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionInfoToRemainingTimeMultiConverter"/> class.
        /// </summary>
        public ProductionInfoToRemainingTimeMultiConverter()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="_Values">The values produced by the binding source.</param>
        /// <param name="_TargetType">The type of the binding target property.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // Expected order: produced parts, total parts, cycle time. All of them must be boxed
            // with these exact types, otherwise the result is null.
            if (_Values.Length == 3)
            {
                if (_Values[0] is int && _Values[1] is int && _Values[2] is double)
                {
                    int producedParts = (int)_Values[0];
                    int totalParts = (int)_Values[1];
                    double cycleTime = (double)_Values[2];

                    // If more parts were produced than planned, the difference is negative. It is
                    // clamped to zero so the text never shows a negative time.
                    double remainingTime = (totalParts - producedParts) * cycleTime;
                    if (remainingTime < 0)
                    {
                        remainingTime = 0;
                    }

                    // The value times 1000 is rounded and used as milliseconds. Example: 10 parts left at
                    // 2.5 gives 25, which becomes 25000 milliseconds.
                    TimeSpan remainingProductionTime = TimeSpan.FromMilliseconds(Math.Round(remainingTime * 1000));

                    // Only the largest non-zero unit chooses the format. Smaller parts are padded
                    // to two digits with the invariant culture, so 1 day 3 h 5 min shows hours
                    // "03" and minutes "05".
                    if (remainingProductionTime.Days != 0)
                    {
                        return string.Format(LocalizationHelper.GetString("ChangingSettingsFromPTOTime"), remainingProductionTime.Days, remainingProductionTime.Hours.ToString("d2", CultureInfo.InvariantCulture), remainingProductionTime.Minutes.ToString("d2", CultureInfo.InvariantCulture));
                    }
                    else if (remainingProductionTime.Hours != 0)
                    {
                        return string.Format(LocalizationHelper.GetString("ChangingSettingsFromPTOHourTime"), remainingProductionTime.Hours, remainingProductionTime.Minutes.ToString("d2", CultureInfo.InvariantCulture));
                    }
                    else if (remainingProductionTime.Minutes != 0)
                    {
                        return string.Format(LocalizationHelper.GetString("ChangingSettingsFromPTOMinuteTime"), remainingProductionTime.Minutes, remainingProductionTime.Seconds.ToString("d2", CultureInfo.InvariantCulture));
                    }

                    // Seconds are shown even when everything is zero, so a finished run still
                    // shows "00".
                    return string.Format(LocalizationHelper.GetString("ChangingSettingsFromPTOSecondTime"), remainingProductionTime.Seconds.ToString("d2", CultureInfo.InvariantCulture));
                }
            }

            return null;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="_Value">The binding target value.</param>
        /// <param name="_TargetType">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="_Parameter">The converter parameter to use.</param>
        /// <param name="_Culture">The culture to use in the converter.</param>
        /// <returns>
        /// An array of values that have been converted from the target value back to the source values.
        /// </returns>
        /// <exception cref="NotImplementedException">
        /// </exception>
        public object[] ConvertBack(object _Value, Type[] _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }

        #endregion Methods
    }
}
