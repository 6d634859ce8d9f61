/*
 * Scales a double by a factor given as the converter parameter, and ConvertBack divides by the
 * same factor, so a value survives a round trip. The factor may be an int, a double or a numeric
 * string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TISIS.i40.Converters
{
  public class DoubleMultiplicationConverter : IValueConverter
  {
    public object Convert( object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture )
    {
      // Anything that isn't a boxed double, including null or an int, gives null rather than a
      // number.
      if ( !( _Value is double ) )
        return null;

      double doubleValue = ( double ) _Value;

      switch( _Parameter )
      {
        case int intParam :
        {
          // The int factor is widened to double, so 2.5 with parameter 3 gives 7.5.
          return doubleValue * intParam;
        }
        case double doubleParam :
        {
          return doubleValue * doubleParam;
        }
        case string strParam :
        {
          // Parsed with the invariant culture first, then the current culture; a string that
          // neither reads leaves the value unscaled.
          if ( double.TryParse( strParam, NumberStyles.Float, CultureInfo.InvariantCulture, out var doubleParam1 ) || double.TryParse( strParam, out doubleParam1 ) )
            return doubleValue * doubleParam1;

          return doubleValue;
        }
      }

      // A parameter of any other type, or null, leaves the value unchanged.
      return doubleValue;
    }

    public object ConvertBack( object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture )
    {
      if ( !( _Value is double ) )
        return null;

      double doubleValue = ( double ) _Value;

      switch ( _Parameter )
      {
        case int intParam :
        {
          // This is double division, so a zero factor gives infinity or NaN and no exception.
          return doubleValue / intParam;
        }
        case double doubleParam :
        {
          return doubleValue / doubleParam;
        }
        case string strParam :
        {
          // The string is read the same way as in Convert, so "0.5" turns 10 into 5 there and 5
          // back into 10 here.
          if ( double.TryParse( strParam, NumberStyles.Float, CultureInfo.InvariantCulture, out var doubleParam1 ) || double.TryParse( strParam, out doubleParam1 ) )
            return doubleValue / doubleParam1;

          return doubleValue;
        }
      }

      return doubleValue;
    }
  }
}
