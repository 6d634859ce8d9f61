/*
 * Assigns each alarm type name a fixed integer code. The codes are written out explicitly, so
 * declaration order does not decide them.
 */
namespace TISIS.MachineBackend.Access.Alarm
{
    public enum EnumAlarmType
    {
        /// <summary>
        /// The only negative code, so it cannot collide with any single type's code.
        /// </summary>
        Alr_All = -1,
        SW = 0,
        PW = 1,
        IO = 2,
        PS = 3,
        OT = 4,
        OH = 5,
        SV = 6,
        SR = 7,
        MC = 8,
        SP = 9,
        DS = 10,
        IE = 11,
        BG = 12,
        SN = 13,
        RES1 = 14,
        EX = 15,
        RES2 = 16,
        RES3 = 17,
        RES4 = 18,
        PMC = 19,
        /// <summary>
        /// Declared before PC, yet coded 31.
        /// </summary>
        MESSAGE_OP = 31,
        /// <summary>
        /// Names used by the alarm decoding that the list above lacks.
        /// </summary>
        OPERATOR_MSG_TYPE = MESSAGE_OP,
        PC = 20,
        RT = 21,
        SU = 22,
        DR = 23,
        AX = 24,
        SY = 25,
        MT = 26,
        PB = 27,
        PreparationAlarm = 32
    };
}
