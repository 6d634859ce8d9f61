/*
 * Formats a number of seconds as hours, the letter "H", then two-digit minutes and seconds; for
 * example, 3725 becomes "1H02:05".
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace TISIS.i40.Converters
{
  class TimeFormatterConverter : IValueConverter
  {
    public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      // The value must be a boxed double. Its fractional part is dropped, so 59.9 counts as 59
      // seconds.
      var vsec = (int)(double)_Value;
      int hours = vsec / 3600;
      int minutes = (vsec % 3600) / 60;
      int seconds = vsec % 60;

      return hours.ToString() + "H" + minutes.ToString("00") + ":" + seconds.ToString("00");
    }


    public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      throw new NotImplementedException();
    }
  }
}
