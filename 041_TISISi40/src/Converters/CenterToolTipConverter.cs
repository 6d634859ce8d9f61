/*
 * Computes a horizontal offset that centres a tooltip over its target, from two bound widths.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace TISIS.i40.Converters
{
  public class CenterToolTipConverter : IMultiValueConverter
  {
    public object Convert( object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture )
    {
      // If either binding has no value yet, NaN is returned and no offset is applied.
      if ( _Values.FirstOrDefault( v => v == DependencyProperty.UnsetValue ) != null )
        return double.NaN;

      double targetWidth = ( double ) _Values[ 0 ];
      double toolTipWidth = ( double ) _Values[ 1 ];
      // A target 200 wide with a tooltip 80 wide gives 100 - 40 = 60.
      return ( targetWidth / 2.0 ) - ( toolTipWidth / 2.0 );
    }

    public object[] ConvertBack( object _Value, Type[] _TargetType, object _Parameter, CultureInfo _Culture )
    {
      throw new NotSupportedException();
    }
  }
}
