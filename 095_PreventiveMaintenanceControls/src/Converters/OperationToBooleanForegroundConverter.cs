using System;
using System.Globalization;
using System.Windows.Data;

namespace PreventiveMaintenance.Controls.Converters
{
    /// <summary>
    /// Converts values to a Boolean wether progress bar is less than a value
    /// </summary>
    internal class OperationToBooleanForegroundConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert values
        /// </summary>
        /// <param name="_Values">Values</param>
        /// <param name="_TargetType">Target values type</param>
        /// <param name="_Parameter">Parameter</param>
        /// <param name="_Culture">Culture</param>
        /// <returns>Values</returns>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // The first three values must all be doubles (value, min, max); otherwise the int
            // check below decides.
            if (_Values.Length < 3 || !(_Values[0] is double) || !(_Values[1] is double) || !(_Values[2] is double))
            {
                // Integer input is accepted as a second form, with a fourth value also taken into
                // account.
                if (_Values.Length < 4 || !(_Values[0] is int) || !(_Values[1] is int) || !(_Values[2] is int) && !(_Values[3] is short))
                {
                    return false;
                }
            }

            // The threshold must be passed as a double parameter; a string parameter from XAML
            // returns false.
            if (_Parameter == null || !(_Parameter is double))
            {
                return false;
            }
            if (!Double.TryParse(_Parameter.ToString(), NumberStyles.Number, null, out double fitToPage))
            {
                return false;
            }

            // Values are read back through their text, so the double and int forms share one path.
            double value = System.Convert.ToDouble(_Values[0].ToString());
            double min = System.Convert.ToDouble(_Values[1].ToString());
            double max = System.Convert.ToDouble(_Values[2].ToString());
            double percentage = 1D;
            // A zero-width range counts as complete (ratio 1), which also avoids dividing by zero.
            if (Math.Abs(max - min) < 0.000001)
            {
                percentage = 1;
            }
            else
            {
                // The ratio subtracts min from value and divides by the span. With value 30, min
                // 0, max 60 it is 0.5, and a threshold of 0.8 gives true.
                percentage = ((value - min) / (max - min));
            }
            // Returns true only when the ratio is below the threshold.
            return !(percentage >= fitToPage);
        }

        /// <summary>
        /// Convert back values
        /// </summary>
        /// <param name="_Value">Values</param>
        /// <param name="_TargetTypes">Target values type</param>
        /// <param name="_Parameter">Parameter</param>
        /// <param name="_Culture">Culture</param>
        /// <returns>Values</returns>
        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
        {
            // Returns null because values are never converted back.
            return null;
        }
    }
}
