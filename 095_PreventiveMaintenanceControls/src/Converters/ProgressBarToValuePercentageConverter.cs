using System;
using System.Globalization;
using System.Windows.Data;

namespace PreventiveMaintenance.Controls.Converters
{
    /// <summary>
    /// Progress bar to valuie percentage converter
    /// </summary>
    class ProgressBarToValuePercentageConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert value
        /// </summary>
        /// <param name="_Values">Values</param>
        /// <param name="_TargetType">Target values type</param>
        /// <param name="_Parameter">Parameter</param>
        /// <param name="_Culture">Culture</param>
        /// <returns>Value</returns>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // Exactly two non-null values, value and max, are required; any other shape shows 0.
            if (_Values == null || _Values.Length != 2 || _Values[0] == null || _Values[1] == null)
            {
                return 0D;
            }

            // Parsing uses the current culture, so the values' text must match its decimal
            // separator.
            if (Double.TryParse(_Values[0].ToString(), out double value) &&
                Double.TryParse(_Values[1].ToString(), out double max))
            {
                // A zero max shows as full (100) instead of dividing by zero.
                if (max == 0)
                {
                    return 100D;
                }

                // Math.Round uses banker's rounding by default. 30 of 120 gives 25, and 12.5
                // rounds to 12.
                return Math.Round((value / max) * 100);
            }

            // Values that cannot be parsed display as 100, not 0.
            return 100D;
        }

        /// <summary>
        /// Convert value back
        /// </summary>
        /// <param name="_Value">Values</param>
        /// <param name="_TargetTypes">Target values type</param>
        /// <param name="_Parameter">Parameter</param>
        /// <param name="_Culture">Culture</param>
        /// <returns>Value</returns>
        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
