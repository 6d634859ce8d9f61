/*
 * Date helpers that compare two times in UTC and step to the next or previous given weekday,
 * keeping the time of day.
 */
using System;

namespace TISIS.i40.Extensions
{
  public static class DateTimeExtensions
  {
    public static DateTime Min( this DateTime _A, DateTime _B )
    {
      // Both values are moved onto UTC before comparing, so Local and Utc values compare
      // correctly. Unspecified values are treated as local, and the result is always of Utc kind.
      _A = _A.ToUniversalTime();
      _B = _B.ToUniversalTime();
      return DateTime.SpecifyKind( new DateTime( Math.Min( _A.Ticks, _B.Ticks ) ), DateTimeKind.Utc );
    }

    public static DateTime Max( this DateTime _A, DateTime _B )
    {
      _A = _A.ToUniversalTime();
      _B = _B.ToUniversalTime();
      return DateTime.SpecifyKind( new DateTime( Math.Max( _A.Ticks, _B.Ticks ) ), DateTimeKind.Utc );
    }

    public static DateTime Earliest( DateTime _A, DateTime _B ) => Min( _A, _B );

    public static DateTime Latest( DateTime _A, DateTime _B ) => Max( _A, _B );

    public static DateTime GetNextDayOfWeek( this DateTime _This, DayOfWeek _DayOfWeek )
    {
      // Going from Wednesday (3) to Monday (1) gives (1 - 3 + 7) % 7 = 5 days ahead. The same
      // weekday gives 0, so the date itself is returned.
      int daysUntilNextDayOfWeek = ( ( int ) _DayOfWeek - ( int ) _This.DayOfWeek + 7 ) % 7;
      return _This.AddDays( daysUntilNextDayOfWeek );
    }

    public static DateTime GetPreviousDayOfWeek( this DateTime _This, DayOfWeek _DayOfWeek )
    {
      // C# % keeps the sign, so the result runs from -6 to 0. Going from Wednesday to Monday gives
      // -9 % 7 = -2 days. The same weekday gives -7 % 7 = 0, so the date itself is returned.
      int daysUntilNextDayOfWeek = ( ( int ) _DayOfWeek - ( int ) _This.DayOfWeek - 7) % 7;
      return _This.AddDays( daysUntilNextDayOfWeek );
    }
  }
}
