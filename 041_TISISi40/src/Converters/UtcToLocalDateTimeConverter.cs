/*
 * Shows UTC DateTime values in local time and turns edited values back into UTC. Only targets
 * typed DateTime or nullable DateTime are handled.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace TISIS.i40.Converters
{
  public class UtcToLocalDateTimeConverter : IValueConverter
  {

    #region IValueConverter Members

    public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      // Any other target type returns null instead of throwing.
      if (_TargetType != typeof(DateTime?) && _TargetType != typeof(DateTime))
        return null;

      if (_Value == null)
        return null;

      // A boxed DateTime unboxes straight into the nullable. Any other type reaches the cast below
      // and throws InvalidCastException.
      DateTime? val = _Value as DateTime?;
      if (!val.HasValue)
        val = (DateTime)_Value;

      // ToLocalTime treats an Unspecified kind as UTC and returns a value already of Local kind
      // unchanged.
      return val.Value.ToLocalTime();

    }

    public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      if (_TargetType != typeof(DateTime?) && _TargetType != typeof(DateTime))
        return null;

      if (_Value == null)
        return null;

      DateTime? val = _Value as DateTime?;
      if (!val.HasValue)
        val = (DateTime)_Value;

      // ToUniversalTime treats an Unspecified kind as local time and returns a Utc value
      // unchanged.
      return val.Value.ToUniversalTime();
    }

    #endregion
  }
}
