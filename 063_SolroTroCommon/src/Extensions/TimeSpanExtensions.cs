/*
 * Compares with a tolerance: true when the absolute difference is at most the absolute hysteresis,
 * so a negative tolerance acts as positive.
 */
using System;

namespace SolroTro.Common.Extensions
{
    public static class TimeSpanExtensions
    {
        public static bool Equals(this TimeSpan _A, TimeSpan _B, TimeSpan _Hysteresis)
        {
            var delta = new TimeSpan(Math.Abs((_B - _A).Ticks));

            var hysteresis = TimeSpan.FromTicks(Math.Abs(_Hysteresis.Ticks));

            return delta <= hysteresis;
        }
    }
}
