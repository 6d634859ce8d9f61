/*
 * Turns a date range selector type (Day, Week, Month or Year) into its localized display name by
 * looking up a fixed resource key for each value. The conversion works one way only.
 */
namespace TISIS.i40.Converters
{
  using System;
  using System.Windows.Controls;
  using System.Windows.Data;

  using TISIS.i40.Controls.DateRange;

  using SolroTro.OEE.DataModel;
  using Obnotec.TISIS.Localization;

  using System.Globalization;
  /// <summary>
  /// Represents the DateRangeSelectorTypeLocalizationConverter class.
  /// </summary>
  public class DateRangeSelectorTypeLocalizationConverter : IValueConverter
  {
    #region Methods

    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // This is a direct cast, so a null or differently typed value throws instead of reaching the
      // switch.
      var selector = (Controls.DateRange.EnumDateRangeSelectorType)value;
      // Any enum value outside the four handled cases returns this empty string.
      var mode = "";
      switch (selector)
      {
        case Controls.DateRange.EnumDateRangeSelectorType.Day:
          mode = LocalizationManager.GetLocalizedString("DateRangeSelectorDay", false);
          break;
        case Controls.DateRange.EnumDateRangeSelectorType.Week:
          mode = LocalizationManager.GetLocalizedString("DateRangeSelectorWeek", false);
          break;
        case Controls.DateRange.EnumDateRangeSelectorType.Month:
          mode = LocalizationManager.GetLocalizedString("DateRangeSelectorMonth", false);
          break;
        case Controls.DateRange.EnumDateRangeSelectorType.Year:
          mode = LocalizationManager.GetLocalizedString("DateRangeSelectorYear", false);
          break;
      }

      return mode;
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Converting back throws, so only one-way bindings can use this converter.
      throw new System.NotImplementedException();
    }

    #endregion
  }
}
