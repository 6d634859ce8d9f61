/*
 * Decides visibility for a part-info row from three bound values: a mode string, a difference flag
 * and a left-side flag. A flag that is missing or not a bool counts as false. A value count other
 * than three, or a null mode, collapses the row.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISISDiff.Converters
{
    public class PartInfoBooleanToVisibilityConverter : IMultiValueConverter
    {        
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Values != null)
            {
                if (_Values.Count() == 3)
                {
                    string parameter = _Values[0] as string;
                    bool diff = (_Values[1] is bool && (bool)_Values[1]);
                    bool left = (_Values[2] is bool && (bool)_Values[2]);

                    if (parameter == null)
                        return Visibility.Collapsed;
                    // ShowOnlyDiff shows differing rows whose left flag is false, and HideEqual
                    // shows differing rows whose left flag is true. For example, diff=true with
                    // left=false is visible under ShowOnlyDiff but collapsed under HideEqual.
                    if (parameter.Equals("ShowOnlyDiff"))
                    {
                        if (diff && !left)
                            return Visibility.Visible;
                    }
                    else if (parameter.Equals("HideEqual"))
                    {
                        if (diff && left)
                            return Visibility.Visible;
                    }
                    
                }
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            return null;
        }
    }
}
