using System;

namespace TISIS.i40.Controls.DateRange
{
    /// <summary>
    /// Each value is a single bit, so values combine. For example, Day | Week is 3.
    /// </summary>
    [Flags]
    public enum EnumDateRangeSelectorType
    {
        /// <summary>
        /// Selects day
        /// </summary>
        Day = 0x1,

        /// <summary>
        /// Selects week
        /// </summary>
        Week = 0x2,

        /// <summary>
        /// Selects month
        /// </summary>
        Month = 0x4,

        /// <summary>
        /// Select year
        /// </summary>
        Year = 0x8,
    }
}
