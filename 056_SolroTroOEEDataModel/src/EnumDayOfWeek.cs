/*
 * Weekday bit flags with one bit per day, so any set of days fits in one value and AllDays sets
 * all seven.
 */
using System;

namespace SolroTro.OEE.DataModel
{
    [Flags]
    public enum EnumDayOfWeek
    {
        None = 0,
        Monday = 1 << 0,
        Tuesday = 1 << 1,
        Wednesday = 1 << 2,
        Thursday = 1 << 3,
        Friday = 1 << 4,
        Saturday = 1 << 5,
        Sunday = 1 << 6,
        AllDays = Monday | Tuesday | Wednesday | Thursday | Friday | Saturday | Sunday
    }
}
