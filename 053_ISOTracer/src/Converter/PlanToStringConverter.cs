/*
 * Picks one axis letter out of an EnumPlan member's name: the first character when Abscissa is
 * true, the second otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ISOTracer.Data.System;

namespace ISOTracer.Converter
{
    public class PlanToStringConverter : IValueConverter
    {
        public bool Abscissa { get; set; }
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return string.Empty;
            }
            // Null, or anything that isn't a defined EnumPlan member, yields an empty string.
            if (Enum.IsDefined(typeof(EnumPlan), _Value))
            {
                // For a member named, say, XY, this returns "X" with Abscissa set and "Y" without.
                return _Value.ToString()[Abscissa ? 0 : 1].ToString();
            }
            return string.Empty;
        }
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }
    }
}
