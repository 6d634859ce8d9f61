using System;

namespace Obnotec.TISIS.Common.License
{
    /// <summary>
    /// Flags enum: each option holds its own bit, so a licence can combine several, e.g. Student
    /// with TISIS_3_0 gives 0x0041. The machine options after TISIS_3_0 are the ones the machine plug-ins name.
    /// </summary>
    [Flags]
    public enum EnumLicenseOptions : long
    {
        None = 0,
        Student = 0x0001,
        TISIS_2_0 = 0x0002,
        STD_MACHINES = 0x0004,
        ADV_MACHINES = 0x0008,
        MULTI_MACHINES = 0x0010,
        TISIS_CAM = 0x0020,
        TISIS_3_0 = 0x0040,
        GT32_6 = 0x80L,
        SwissGT26_6Base = 0x100L,
        SwissGt13_6 = 0x200L,
        ABSOLUT_10 = 0x400L,
        SPECIAL = 0x800L,
        EvoDeco32_10 = 0x1000L,
        SwissDECO9GISOAnalyzer = 0x2000L,
        BusinessLicense = 0x4000L,
        SwissDT = 0x8000L,
        Profils = 0x10000L,
        SwissTypeC = 0x20000L,
        DT26NCE_5_S = 0x40000L,
        MachineModule4 = 0x80000L,
        SimulationDT13SAdvanced = 0x100000L,
        SwissDtHp = 0x200000L,
        DT13 = 0x400000L,
        Swiss = 0x800000L,
        CT20CE_5 = 0x1000000L,
        SwissNano = 0x2000000L,
        Machine_SwissNano7 = 0x4000000L,
        SwissDECO_T = 0x8000000L,
        lathe = 0x10000000L,
        SwissDECO_9tools = 0x20000000L,
        SwissDeco36_9_3Canal = 0x40000000L,
        SwissDeco36_9 = 0x80000000L,
        EvoDecoFourChannels = 0x100000000L,
        ObnotecTypePTO = 0x200000000L,
        SWISSTYPE = 0x400000000L,
        ALL_MACHINE_LIST = 0x800000000L,

        // Named by the main program's converters. Licence levels the option text shows; bits above the options.
        none = None,
        basic = 0x1000000000L,
        expert = 0x2000000000L,
        expert_conv = 0x4000000000L,
        premium = 0x8000000000L,
        premium_conv = 0x10000000000L,
        Valid = 0x20000000000L,
        TisisContingency = 0x40000000000L,
        OptionMonitor = 0x80000000000L,
        License = 0x100000000000L,
        EN_MMMMW = 0x200000000000L
    }
}
