/*
 * A WPF multi-value converter that shows an element only when a part variable's Number equals the
 * current path number. Inputs that are not exactly a PartVariableValue followed by an Int32 give
 * Hidden, which keeps the element's layout space. ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.PartVariable.Converters
{
    public class UserPartVariablePathVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Values.Length != 2 ||
                !(_Values[0] is PartVariableValue) ||
                !(_Values[1] is Int32))
            {
                return Visibility.Hidden;
            }

            PartVariableValue formatPath = _Values[0] as PartVariableValue;
            int currentPathNum = (int)_Values[1];

            if (formatPath != null)
            {
                // For example, a variable numbered 2 with current path 2 gives Visible, while path
                // 1 falls through to Hidden.
                if (formatPath.Number == currentPathNum)
                {
                    return Visibility.Visible;
                }
            }

            return Visibility.Hidden;
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
