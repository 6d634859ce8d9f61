/*
 * Maps an OEE ratio, where 1.0 means 100 %, to a color that runs from red at 0 through orange at
 * 50 % to green at 100 %.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;

namespace TISIS.i40.Converters
{
  public class OEEValueToColorConverter : IValueConverter
  {

    #region IValueConverter Members

    public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      if (!(_Value is double))
        return null;

      // The ratio is rounded to a whole percent, so 0.734 becomes 73.
      int val = (int)Math.Round((double)_Value * 100);

      byte r;
      byte g;
      byte b = 0;
      if (val < 50)
      {
        r = 255;
        // Below 50, red stays full while green rises toward 128; a value of 25 gives green 64.
        g = (byte)(128d * ((double)val / 50));
      }
      else
      {
        // From 50 up, green stays at 128 while red falls from 255 to 0; a value of 75 gives red
        // 127.
        r = (byte)(255 - 255d * (((double)val - 50) / 50));
        g = 128;
      }

      return Color.FromRgb(r, g, b);
    }

    public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      return null;
    }

    #endregion
  }
}
