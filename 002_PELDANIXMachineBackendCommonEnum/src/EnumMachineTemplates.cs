/*
 * Maps each machine template name to an int number, and most names have their own number. Because
 * 0 has no member, a default or uninitialized field holds 0 rather than Unknown (-1), so a check
 * for an undefined template must handle both values. The two negative members sit outside the
 * positive numbering that every other entry uses.
 */
namespace TISIS.MachineBackend.Common.Enums
{
    /// <summary>
    /// Machine templates.  These are template of individual <see cref="PELDANIX.MachineBackend.Models.MachineContext"/>.
    /// </summary>
    public enum EnumMachineTemplates
    {
        /// <summary>
        /// Undefined machine template
        /// </summary>
        Unknown = -1,

        CT20_4 = 2111011,
        CT20_5 = 2111021,
        CT20_NCE_4 = 2110011,
        CT20_NCE_5 = 2110021,
        CT20V2_5 = 2111022,
        DECO20_8 = 213,
        DECO20_10 = 215,
        DECO26_8 = 273,
        DECO26_10 = 275,
        DT13_5 = 2121021,
        DT13_E = 4121021,
        DT13_S = 2121022,
        DT13_S_A = 2121023,
        DT13_HP = 4121024,
        DT13_HP_A = 4121025,
        DT26_5 = 2122011,
        DT26_5TW = 2122012,
        DT26SCE_5 = 2123011,
        DT26SCE_6TW = 4123011,
        DT26_SII = 2123012,
        DT26SNCE_6TW = 4123012,
        DT26SNCE_5 = 2123021,
        DT26_SII_A = 2123022,
        /// <summary>
        /// DT26V2_5 shares 2122012 with DT26_5TW, so the two compare equal and casting 2122012
        /// gives one value. ToString or Enum.GetName on it may return either name.
        /// </summary>
        DT26V2_5 = 2122012,
        DTNCE26_5TW = 2122015,
        DT32_5 = 2124011,
        DT32_5_A = 2124012,
        DT38 = 2125011,
        DT38_A = 2125012,
        EVO10_8 = 113,
        EVO10_10 = 115,
        EVODECO10ISO_8 = 1102011,
        EVODECO10ISO_10 = 1102021,
        EVODECO10PTO_8 = 116,
        EVODECO10PTO_10 = 117,
        EVO16_8 = 173,
        EVO16_10 = 175,
        EVODECO16ISO_8 = 1102031,
        EVODECO16ISO_10 = 1102041,
        /// <summary>
        /// EVODECO16BPTO_11 shares 175 with EVO16_10, so the two can't be told apart once stored. A
        /// switch can't list both as separate cases, because the compiler rejects duplicate case
        /// labels.
        /// </summary>
        EVODECO16BPTO_11 = 175,
        EVODECO16PTO_8 = 176,
        EVODECO16PTO_10 = 177,
        EVO20_8 = 223,
        EVO20_10 = 225,
        EVODECO20ISO_8 = 1102051,
        EVODECO20ISO_10 = 1102061,
        EVO32_8 = 323,
        EVO32_10 = 325,
        EVODECO32ISO_8 = 1102071,
        EVODECO32ISO_10 = 1102081,
        GT13_6 = 4111021,
        GT26_6 = 4110021,
        GT26V2_6 = 4110022,
        GT26V3_6 = 4110023,
        GT32_6 = 4112021,
        MultiSwiss_6x14 = 1212011,
        MultiSwiss_6x16 = 1212021,
        MultiSwiss_6x32 = 1212031,
        MultiSwiss_8x26 = 1212041,
        ST26 = 1108011,
        SWISSDECO36_G = 1213111,
        SWISSDECO36_G_ISO = 1113111,
        SWISSDECO36_T = 1213331,
        SWISSDECO36_T_ISO = 1113331,
        SWISSDECO36_TB = 1213141,
        SWISSDECO36_TB_ISO = 1113141,
        SWISSDECO36_GA = 1213121,
        SwissNano = 1107011,
        SwissNano7 = 1107211,
        SwissNano10 = 1107411,
        // Template of the Swiss ST26 NCE machine (plug-in 046), under the number DNCLib.EnumMachineType.SWISSST26_NCE and MachineInfos.EnumMachineType.SwissST26_NCE give it.
        TEMPLATE_SWISSST26NCE = 1108012,
        // Template the main program's default machine (InitMachines) is created from; its template number is not in the sources.
        n_MACHINE_CFLNZ26_2T_2BF_BL_FLEX_3C_SUB_7 = -2
    }
}
