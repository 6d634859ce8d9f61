/*
 * Builds the tooltip for a Wear value from a localized pattern. It fills in a units label, the
 * unit symbol, the x and y position, the orientation and the radius. Any other value, including
 * null, gives an empty string.
 */
using System;
using System.Globalization;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Converters
{
    public class WearToolTipConverter : System.Windows.Data.IValueConverter
    {        
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {            
            Wear wear = _Value as Wear;
            if (wear != null)
            {
                string wt0 = Package.Package.Instance.GetLocalizedString("DP_WEAR_UNITS");
                // Advanced-digit mode is on only when the user policy has the USR_ADV_DIGIT key
                // with a non-zero value. A missing key counts as off.
                bool advDigit = (Package.Package.Instance.UserSession.UserPolicy.ContainsKey(UserSession.USR_ADV_DIGIT) && Package.Package.Instance.UserSession.UserPolicy[UserSession.USR_ADV_DIGIT] != 0);
                // Inch wear always shows the inch mark. Metric wear shows mm/100 in advanced-digit
                // mode and mm/10 otherwise.
                string advDigitUnit = wear.IsInch ? "\"" : advDigit ? "mm/100" : "mm/10";

                var format = Package.Package.Instance.GetLocalizedString("DP_WEAR_TOOLTIP");
                // The arguments fill {0} to {5} in this order. Position and radius go through Dig
                // with the advDigit flag, while orientation is formatted as is, and every number
                // uses the fixed-point "F" format.
                string temp = string.Format(format, wt0,
                                                     @advDigitUnit,
                                                     wear.Position.x.Dig(advDigit).ToString("F"),
                                                     wear.Position.y.Dig(advDigit).ToString("F"),
                                                     wear.Orientation.ToString("F"),
                                                     wear.Radius.Dig(advDigit).ToString("F"));
                return temp;
            }

            return "";
        }
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
