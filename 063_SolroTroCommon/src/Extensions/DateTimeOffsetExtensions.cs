/*
 * Moves DateTimeOffset values to a nearby weekday or to a set time of day, keeping the date parts
 * and the offset.
 */
using System;

namespace SolroTro.Common.Extensions
{
    public static class DateTimeOffsetExtensions
    {
        public static DateTimeOffset GetNextDayOfWeek(this DateTimeOffset _This, DayOfWeek _DayOfWeek)
        {
            int lDayOffset = ((int)_DayOfWeek - (int)_This.DayOfWeek + 7) % 7;

            return _This.AddDays(lDayOffset);
        }

        public static DateTimeOffset GetPreviousDayOfWeek(this DateTimeOffset _This, DayOfWeek _DayOfWeek)
        {
            // Going back always moves at least one day, and a full week if the weekday already
            // matches.
            int lDayOffset = -((((int)_This.DayOfWeek - (int)_DayOfWeek + 6) % 7) + 1);

            return _This.AddDays(lDayOffset);
        }

        public static DateTimeOffset SetTime(this DateTimeOffset _This, int _Hour, int _Minute, int _Second, int _Millisecond)
        {
            return new DateTimeOffset(_This.Year, _This.Month, _This.Day, _Hour, _Minute, _Second, _Millisecond, _This.Offset);
        }

        public static DateTimeOffset SetTime(this DateTimeOffset _This, TimeSpan _Time)
        {
            return SetTime(_This, _Time.Hours, _Time.Minutes, _Time.Seconds, _Time.Milliseconds);
        }
    }
}
