/*
 * Snaps a DateTime to a multiple of a span by integer tick arithmetic; the result is built from
 * ticks alone, so its Kind is Unspecified.
 */
using System;

namespace Obnotec.TISIS.Common.Utils.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime Round(this DateTime _Date, TimeSpan _Span)
        {
            return new DateTime((_Date.Ticks + _Span.Ticks / 2 + 1) / _Span.Ticks * _Span.Ticks);
        }

        public static DateTime Floor(this DateTime _Date, TimeSpan _Span)
        {
            return new DateTime(_Date.Ticks / _Span.Ticks * _Span.Ticks);
        }


        public static DateTime Ceil(this DateTime _Date, TimeSpan _Span)
        {
            var ticks = (_Date.Ticks + _Span.Ticks - 1) / _Span.Ticks;

            // A zero date yields one whole span instead of zero.
            return ticks == 0 ? new DateTime(_Span.Ticks) : new DateTime(ticks * _Span.Ticks);
        }


    }
}
