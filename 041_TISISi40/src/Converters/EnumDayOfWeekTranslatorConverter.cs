/*
 * Turns an EnumDayOfWeek value into its localized day name, looked up by a key of the form
 * "EnumDayOfWeek.<Day>". Any other input gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SolroTro.OEE.DataModel;
using Obnotec.TISIS.Localization;

namespace TISIS.i40.Converters
{
  public class EnumDayOfWeekTranslatorConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Null, or a value of another type, gives an empty string and skips the lookup.
      if (!(value is EnumDayOfWeek v))
        return "";


      // The second argument, false, is passed unchanged to every lookup below.
      if (v == EnumDayOfWeek.Monday)
        return LocalizationManager.GetLocalizedString("EnumDayOfWeek.Monday", false);

      if (v == EnumDayOfWeek.Tuesday)
        return LocalizationManager.GetLocalizedString("EnumDayOfWeek.Tuesday", false);

      if (v == EnumDayOfWeek.Wednesday)
        return LocalizationManager.GetLocalizedString("EnumDayOfWeek.Wednesday", false);

      if (v == EnumDayOfWeek.Thursday)
        return LocalizationManager.GetLocalizedString("EnumDayOfWeek.Thursday", false);

      if (v == EnumDayOfWeek.Friday)
        return LocalizationManager.GetLocalizedString("EnumDayOfWeek.Friday", false);

      if (v == EnumDayOfWeek.Saturday)
        return LocalizationManager.GetLocalizedString("EnumDayOfWeek.Saturday", false);

      if (v == EnumDayOfWeek.Sunday)
        return LocalizationManager.GetLocalizedString("EnumDayOfWeek.Sunday", false);

      // A value outside the seven named days, such as a cast integer, ends here.
      return "";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A two-way binding gets an empty string back and not a day, so this converter only serves
      // display.
      return "";
    }
  }
}
