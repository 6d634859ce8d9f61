/*
 * Stop reasons as int bit flags, one bit each for maintenance, waiting, malfunction, other, setup
 * and ten custom codes.
 */
using System;

namespace SolroTro.ServiceInterface.DataModel
{
    [Flags]
    public enum EnumStopCode : int
    {
        /// <summary>
        /// Default is zero, so HasFlag(Default) is true for every value.
        /// </summary>
        Default = 0,

        MaintenancePlanned = 1 << 0,

        MaintenanceUnplanned = 1 << 1,

        // Waiting
        WaitingNoJob = 1 << 2,

        WaitingNoOperator = 1 << 3,

        WaitingBarstock = 1 << 4,

        WaitingTools = 1 << 5,

        WaitingOther = 1 << 6,

        MalfunctionBarloader = 1 << 7,

        MalfunctionChipConveyor = 1 << 8,

        MalfunctionOther = 1 << 9,

        OtherWarmup = 1 << 10,

        OtherMeeting = 1 << 11,

        Holiday = 1 << 12,

        OtherCleaning = 1 << 13,

        OtherDevelopment = 1 << 14,

        OtherTraining = 1 << 15,

        OtherProgramming = 1 << 16,

        OtherPartialShift = 1 << 17,

        SetupActive = 1 << 18,

        SetupWaiting = 1 << 19,

        SetupFirstPiece = 1 << 20,

        Custom1 = 1 << 21,

        Custom2 = 1 << 22,

        Custom3 = 1 << 23,

        Custom4 = 1 << 24,

        Custom5 = 1 << 25,

        Custom6 = 1 << 26,

        Custom7 = 1 << 27,

        Custom8 = 1 << 28,

        Custom9 = 1 << 29,

        /// <summary>
        /// Bit 30 is the highest usable bit, because 1 &lt;&lt; 31 would be the sign bit.
        /// </summary>
        Custom10 = 1 << 30,

        /// <summary>
        /// -1 sets all 32 bits, so a bitwise test finds every flag in NotDefined.
        /// </summary>
        NotDefined = -0x01
    }
}
