/*
 * Orders and shifts DateTime values: Min and Max compare instants in UTC, and the weekday helpers
 * step by whole days.
 */
using System;

namespace SolroTro.Common.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime Min(this DateTime _A, DateTime _B)
        {
            // Both values go to UTC so their ticks compare as instants; Unspecified counts as
            // local, and the result is always Utc-kind.
            _A = _A.ToUniversalTime();
            _B = _B.ToUniversalTime();

            return DateTime.SpecifyKind(new DateTime(Math.Min(_A.Ticks, _B.Ticks)), DateTimeKind.Utc);
        }

        public static DateTime Max(this DateTime _A, DateTime _B)
        {
            _A = _A.ToUniversalTime();
            _B = _B.ToUniversalTime();

            return DateTime.SpecifyKind(new DateTime(Math.Max(_A.Ticks, _B.Ticks)), DateTimeKind.Utc);
        }

        public static DateTime Earliest(DateTime _A, DateTime _B)
        {
            return Min(_A, _B);
        }

        public static DateTime Latest(DateTime _A, DateTime _B)
        {
            return Max(_A, _B);
        }

        public static DateTime GetNextDayOfWeek(this DateTime _This, DayOfWeek _DayOfWeek)
        {
            // The offset is 0 to 6, so a matching weekday returns the same day; Wednesday to
            // Monday gives (1-3+7)%7 = 5.
            int lDayOffset = ((int)_DayOfWeek - (int)_This.DayOfWeek + 7) % 7;

            return _This.AddDays(lDayOffset);
        }

        public static DateTime GetPreviousDayOfWeek(this DateTime _This, DayOfWeek _DayOfWeek)
        {
            // The offset is -1 to -7, never today: Wednesday to Monday gives -2, and Wednesday to
            // Wednesday gives -7.
            int lDayOffset = -((((int)_This.DayOfWeek - (int)_DayOfWeek + 6) % 7) + 1);

            return _This.AddDays(lDayOffset);
        }
    }
}
