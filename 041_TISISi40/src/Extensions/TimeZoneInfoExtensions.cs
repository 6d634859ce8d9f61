/*
 * Finds the first system time zone whose base offset matches, ignoring daylight saving, or returns
 * null.
 */
using System;

namespace TISIS.i40.Extensions
{
  public static class TimeZoneInfoExtensions
  {
    public static TimeZoneInfo FromUtcOffset( TimeSpan _UtcOffset )
    {
      foreach ( TimeZoneInfo tzi in TimeZoneInfo.GetSystemTimeZones() )
      {
        if ( tzi.BaseUtcOffset == _UtcOffset )
          return tzi;
      }

      return null;
    }
  }
}
