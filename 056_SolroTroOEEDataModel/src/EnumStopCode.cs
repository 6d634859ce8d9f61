/*
 * Reasons a machine stopped, as serializable bit flags so that several reasons combine in one
 * value; bits 0 to 20 are named reasons and bits 21 to 30 are custom slots.
 */
using System;
using System.Runtime.Serialization;

namespace SolroTro.OEE.DataModel
{
    [DataContract]
    [Flags]
    public enum EnumStopCode
    {
        [EnumMember]
        Default = 0,
        [EnumMember]
        MaintenancePlanned = 1 << 0,
        [EnumMember]
        MaintenanceUnplanned = 1 << 1,
        [EnumMember]
        WaitingNoJob = 1 << 2,
        [EnumMember]
        WaitingNoOperator = 1 << 3,
        [EnumMember]
        WaitingBarstock = 1 << 4,
        [EnumMember]
        WaitingTools = 1 << 5,
        [EnumMember]
        WaitingOther = 1 << 6,
        [EnumMember]
        MalfunctionBarloader = 1 << 7,
        [EnumMember]
        MalfunctionChipConveyor = 1 << 8,
        [EnumMember]
        MalfunctionOther = 1 << 9,
        [EnumMember]
        OtherWarmup = 1 << 10,
        [EnumMember]
        OtherMeeting = 1 << 11,
        [EnumMember]
        Holiday = 1 << 12,
        [EnumMember]
        OtherCleaning = 1 << 13,
        [EnumMember]
        OtherDevelopment = 1 << 14,
        [EnumMember]
        OtherTraining = 1 << 15,
        [EnumMember]
        OtherProgramming = 1 << 16,
        [EnumMember]
        OtherPartialShift = 1 << 17,
        [EnumMember]
        SetupActive = 1 << 18,
        [EnumMember]
        SetupWaiting = 1 << 19,
        [EnumMember]
        SetupFirstPiece = 1 << 20,

        [EnumMember]
        Custom1 = 1 << 21,
        [EnumMember]
        Custom2 = 1 << 22,
        [EnumMember]
        Custom3 = 1 << 23,
        [EnumMember]
        Custom4 = 1 << 24,
        [EnumMember]
        Custom5 = 1 << 25,
        [EnumMember]
        Custom6 = 1 << 26,
        [EnumMember]
        Custom7 = 1 << 27,
        [EnumMember]
        Custom8 = 1 << 28,
        [EnumMember]
        Custom9 = 1 << 29,
        /// <summary>
        /// Bit 30 is the highest bit a positive int can hold, so this is the last slot before the
        /// sign bit.
        /// </summary>
        [EnumMember]
        Custom10 = 1 << 30,
        /// <summary>
        /// Minus one has every bit set, so a bitwise test against any single flag, such as HasFlag,
        /// reports that flag as present.
        /// </summary>
        [EnumMember]
        NotDefined = -1

    }
}
