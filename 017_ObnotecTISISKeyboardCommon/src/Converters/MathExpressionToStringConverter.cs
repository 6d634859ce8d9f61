using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Keyboard.Common.Converters
{
    /// <summary>
    /// Gives the text of a calculator expression (a history entry), so it can be shown and put
    /// back into the input as it was typed. One-way only.
    /// </summary>
    public class MathExpressionToStringConverter : IValueConverter
    {
        public MathExpressionToStringConverter()
        {
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            return _Value?.ToString();
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            return null;
        }
    }
}
