/*
 * Converts a Windows locale identifier into that culture's native language name; for example, 1036
 * gives "français".
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace TISIS.i40.Converters
{
  public class LCIDToLanguageConverter : IValueConverter
  {
    public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      // Anything other than a boxed int raises an exception instead of returning an empty string.
      if (!(_Value is int))
        throw new ArgumentException("Must be an int", "_Value");

      CultureInfo info = CultureInfo.GetCultureInfo((int)_Value);
      if(info != null)
        return info.NativeName;

      return "";
    }

    public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      return null;
    }
  }
}
