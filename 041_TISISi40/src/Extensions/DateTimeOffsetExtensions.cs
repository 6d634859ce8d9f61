/*
 * Steps a DateTimeOffset to the next or previous given weekday, keeping its time of day and
 * offset. The arithmetic is the same as the DateTime helpers.
 */
using System;

namespace TISIS.i40.Extensions
{
  public static class DateTimeOffsetExtensions
  {
    public static DateTimeOffset GetNextDayOfWeek( this DateTimeOffset _This, DayOfWeek _DayOfWeek )
    {
      int daysUntilNextDayOfWeek = ( ( int ) _DayOfWeek - ( int ) _This.DayOfWeek + 7 ) % 7;
      return _This.AddDays( daysUntilNextDayOfWeek );
    }

    public static DateTimeOffset GetPreviousDayOfWeek( this DateTimeOffset _This, DayOfWeek _DayOfWeek )
    {
      int daysUntilNextDayOfWeek = ( ( int ) _DayOfWeek - ( int ) _This.DayOfWeek - 7 ) % 7;
      return _This.AddDays( daysUntilNextDayOfWeek );
    }
  }
}
