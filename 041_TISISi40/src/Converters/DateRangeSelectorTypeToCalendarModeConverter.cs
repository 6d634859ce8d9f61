/*
 * Maps a date range selector type to the Calendar display mode its picker should open in, one
 * level coarser than the unit being picked. Days and weeks show a month, months show a year, and
 * years show a decade.
 */
namespace TISIS.i40.Converters
{
  using System;
  using System.Windows.Controls;
  using System.Windows.Data;

  using TISIS.i40.Controls.DateRange;
  using SolroTro.OEE.DataModel;
  using System.Globalization;

  /// <summary>
  /// Represents the DateRangeSelectorTypeToCalendarModeConverter class.
  /// </summary>
  public class DateRangeSelectorTypeToCalendarModeConverter : IValueConverter
  {
    #region Methods

    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var selector = (Controls.DateRange.EnumDateRangeSelectorType)value;
      // Month is also the result for any enum value outside the four handled cases.
      var mode = CalendarMode.Month;
      switch (selector)
      {
        case Controls.DateRange.EnumDateRangeSelectorType.Day:
        case Controls.DateRange.EnumDateRangeSelectorType.Week:
          mode = CalendarMode.Month;
          break;
        case Controls.DateRange.EnumDateRangeSelectorType.Month:
          mode = CalendarMode.Year;
          break;
        case Controls.DateRange.EnumDateRangeSelectorType.Year:
          mode = CalendarMode.Decade;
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
