/*
 * Renders a TimeSpan as two units with localized unit words: the largest non-zero component and
 * the unit just below it. Smaller parts are dropped, so 1 hour 5 minutes 30 seconds shows as 1
 * hour 5 minutes. Under a minute, seconds appear alone.
 */
using System;
using System.Windows.Data;
using System.Windows;
using Obnotec.TISIS.Localization;
using System.Globalization;

namespace TISIS.i40.Converters
{
  public class TimeSpanToStringConverter : IValueConverter
  {

    #region IValueConverter Members

    public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      // Input that is not a TimeSpan, including null, gives an empty string.
      if (!(_Value is TimeSpan))
        return "";

      TimeSpan time = (TimeSpan)_Value;

      // Components are truncated, not rounded: 2 days 23 hours 59 minutes shows as 2 days 23
      // hours. A zero second unit is still shown, as in 1 day 0 hours.
      if (time.Days != 0)
        return string.Format("{0} {1} {2} {3}", time.Days, LocalizationManager.GetLocalizedString("TimeSpanToStringConverter.Days", false), time.Hours, LocalizationManager.GetLocalizedString("TimeSpanToStringConverter.Hours", false));

      if (time.Hours != 0)
        return string.Format("{0} {1} {2} {3}", time.Hours, LocalizationManager.GetLocalizedString("TimeSpanToStringConverter.Hours", false), time.Minutes, LocalizationManager.GetLocalizedString("TimeSpanToStringConverter.Minutes", false));

      if (time.Minutes != 0)
        return string.Format("{0} {1} {2} {3}", time.Minutes, LocalizationManager.GetLocalizedString("TimeSpanToStringConverter.Minutes", false), time.Seconds, LocalizationManager.GetLocalizedString("TimeSpanToStringConverter.Seconds", false));

      // A zero TimeSpan reaches this line and shows as 0 followed by the seconds word.
      return string.Format("{0} {1}", time.Seconds, LocalizationManager.GetLocalizedString("TimeSpanToStringConverter.Seconds", false));
    }

    public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      return null;
    }

    #endregion
  }
}
