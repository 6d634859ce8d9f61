/*
 * Turns machine type, machine subtype and machine family enum values into display text read from
 * static members of Strings, using one switch per enum. Two GetMachineName overloads hold the same
 * type table, one for the EnumMachineType reached through the using directives and one for
 * DNCLib.EnumMachineType, so a member with the same name gives the same text in either enum. A
 * separate table maps DNCLib subtypes, and GetMachineNameWithISOType repeats it with a "[ISO66] "
 * or "[ISO64] " tag in front, passing any subtype it does not list to the untagged subtype
 * overload. No state is kept, and an unlisted value yields "" rather than an exception.
 */
using Obnotec.TISIS.Common.Model;
using SolroTro.ServiceInterface.DataModel.MachineInfos;
using DNCLib = Obnotec.DNCLib;

namespace Obnotec.TISIS.Common.Converters
{
    /// <summary>
    /// The class has no fields, so calls share no state and may be made in any order. Each result
    /// depends only on the argument and on what the Strings member returns when it is read.
    /// </summary>
    public static class MachineNameHelper
    {
        /// <summary>
        /// Maps a machine type to its text through a switch in which every case returns at once, so
        /// the matching label alone decides the result. SIGMA and GS_COMPENSATOR both return
        /// tisis_machine_type_GS, so the text cannot be turned back into a single type.
        /// </summary>
        public static string GetMachineName(EnumMachineType _MachineType)
        {
            // An enum variable can hold any value of its underlying integer type, not just a named
            // member. A cast from a number that no member has therefore matches no label and drops
            // to the empty-string return after the switch.
            switch (_MachineType)
            {
                // The labels follow the same order as the DNCLib overload below, label for label.
                // When a member is added to both enums, both tables need the case; otherwise one
                // enum shows text and the other returns an empty string.
                case EnumMachineType.CNC_TNR:
                    return Strings.tisis_machine_type_TNR_CNC;
                case EnumMachineType.OBNOTEC_INTERVIEW:
                    return Strings.tisis_machine_type_Obnotec_Interview;
                // SIGMA returns the same Strings member as GS_COMPENSATOR further down, so the two
                // types display identically.
                case EnumMachineType.SIGMA:
                    return Strings.tisis_machine_type_GS;
                case EnumMachineType.MOB_RECORDER:
                    return Strings.tisis_machine_type_MOB_Recorder;
                case EnumMachineType.ECAS:
                    return Strings.tisis_machine_type_ECAS;
                case EnumMachineType.LMTD_ACCELEROMETER:
                    return Strings.tisis_machine_type_LMTD_Accelerometer;
                case EnumMachineType.BRN_ACCELEROMETER:
                    return Strings.tisis_machine_type_BRN_Accelerometer;
                case EnumMachineType.LMTD_LIMCHECKER:
                    return Strings.tisis_machine_type_LMTD_Limchecker;
                case EnumMachineType.BRN_MONITORING:
                    return Strings.tisis_machine_type_BRN_Monitoring;
                case EnumMachineType.ATMA:
                    return Strings.tisis_machine_type_ATMA;
                case EnumMachineType.PNC_COMPENSATOR:
                    return Strings.tisis_machine_type_PNC_Compensator;
                case EnumMachineType.ENG_SAFETYLIMIT:
                    return Strings.tisis_machine_type_Safety_Limit;
                // This is the second use of tisis_machine_type_GS. Code that must tell SIGMA from
                // GS_COMPENSATOR has to compare the enum values, not the returned text.
                case EnumMachineType.GS_COMPENSATOR:
                    return Strings.tisis_machine_type_GS;
                // Each SIGMA_ prefixed member from here down returns its own Strings member. Only
                // the plain SIGMA label shares its text with another member.
                case EnumMachineType.SIGMA_OBNOTEC:
                    return Strings.tisis_machine_type_Obnotec_Engineering;
                case EnumMachineType.SIGMA_HOOKENLIMIT:
                    return Strings.tisis_machine_type_Hooken_Limit_to_TISIS;
                case EnumMachineType.SIGMA_FANUC_COMP:
                    return Strings.tisis_machine_type_Fanuc_Compensator;
                case EnumMachineType.SIGMA_2YQT:
                    return Strings.tisis_machine_type_2_YQT;
                case EnumMachineType.SIGMA_4X:
                    return Strings.tisis_machine_type_GX;
                case EnumMachineType.NEOS:
                    return Strings.tisis_machine_type_NEOS;
                // GENERIC_CNC, GENERIC_ACCELEROMETER and GENERIC_IO each read a Strings member
                // with the same suffix as the label, so each has text of its own.
                case EnumMachineType.GENERIC_CNC:
                    return Strings.tisis_machine_type_GENERIC_CNC;
                case EnumMachineType.SIGMA_YQT:
                    return Strings.tisis_machine_type_YQT;
                case EnumMachineType.SIGMA_CH_QEXCAM:
                    return Strings.tisis_machine_type_QEXCAM;
                case EnumMachineType.GENERIC_ACCELEROMETER:
                    return Strings.tisis_machine_type_GENERIC_ACCELEROMETER;
                case EnumMachineType.RETROFIT:
                    return Strings.tisis_machine_type_RETROFIT;
                case EnumMachineType.BLUM:
                    return Strings.tisis_machine_type_BLUM;
                case EnumMachineType.NEMOS:
                    return Strings.tisis_machine_type_NEMOS;
                case EnumMachineType.GENERIC_IO:
                    return Strings.tisis_machine_type_GENERIC_IO;
            }
            // This line is reached only when no label matched. The result is an empty string, not
            // null, so a caller can concatenate it directly, but must test for "" to detect an
            // unknown type.
            return "";
        }

        /// <summary>
        /// Same table as the overload above, keyed on the DNCLib enum instead. C# picks the
        /// overload from the argument's static type, so a DNCLib value never goes through the other
        /// table. For example, DNCLib.EnumMachineType.ATMA returns tisis_machine_type_ATMA, just as
        /// ATMA in the other enum does.
        /// </summary>
        public static string GetMachineName(Obnotec.DNCLib.EnumMachineType _MachineType)
        {
            // No conversion between the two enums happens here. Each label is the named DNCLib
            // member, so matching relies on the DNCLib member's own value, and the two enums may
            // number their members differently and still give the same text.
            switch (_MachineType)
            {
                case DNCLib.EnumMachineType.CNC_TNR:
                    return Strings.tisis_machine_type_TNR_CNC;
                case DNCLib.EnumMachineType.OBNOTEC_INTERVIEW:
                    return Strings.tisis_machine_type_Obnotec_Interview;
                // As in the first overload, SIGMA here reads the same member as GS_COMPENSATOR
                // below, so both DNCLib values display alike.
                case DNCLib.EnumMachineType.SIGMA:
                    return Strings.tisis_machine_type_GS;
                case DNCLib.EnumMachineType.MOB_RECORDER:
                    return Strings.tisis_machine_type_MOB_Recorder;
                case DNCLib.EnumMachineType.ECAS:
                    return Strings.tisis_machine_type_ECAS;
                case DNCLib.EnumMachineType.LMTD_ACCELEROMETER:
                    return Strings.tisis_machine_type_LMTD_Accelerometer;
                case DNCLib.EnumMachineType.BRN_ACCELEROMETER:
                    return Strings.tisis_machine_type_BRN_Accelerometer;
                case DNCLib.EnumMachineType.LMTD_LIMCHECKER:
                    return Strings.tisis_machine_type_LMTD_Limchecker;
                case DNCLib.EnumMachineType.BRN_MONITORING:
                    return Strings.tisis_machine_type_BRN_Monitoring;
                case DNCLib.EnumMachineType.ATMA:
                    return Strings.tisis_machine_type_ATMA;
                case DNCLib.EnumMachineType.PNC_COMPENSATOR:
                    return Strings.tisis_machine_type_PNC_Compensator;
                case DNCLib.EnumMachineType.ENG_SAFETYLIMIT:
                    return Strings.tisis_machine_type_Safety_Limit;
                // This is the second DNCLib label that returns tisis_machine_type_GS, matching the
                // duplicate in the first overload.
                case DNCLib.EnumMachineType.GS_COMPENSATOR:
                    return Strings.tisis_machine_type_GS;
                case DNCLib.EnumMachineType.SIGMA_OBNOTEC:
                    return Strings.tisis_machine_type_Obnotec_Engineering;
                case DNCLib.EnumMachineType.SIGMA_HOOKENLIMIT:
                    return Strings.tisis_machine_type_Hooken_Limit_to_TISIS;
                case DNCLib.EnumMachineType.SIGMA_FANUC_COMP:
                    return Strings.tisis_machine_type_Fanuc_Compensator;
                case DNCLib.EnumMachineType.SIGMA_2YQT:
                    return Strings.tisis_machine_type_2_YQT;
                case DNCLib.EnumMachineType.SIGMA_4X:
                    return Strings.tisis_machine_type_GX;
                case DNCLib.EnumMachineType.NEOS:
                    return Strings.tisis_machine_type_NEOS;
                case DNCLib.EnumMachineType.GENERIC_CNC:
                    return Strings.tisis_machine_type_GENERIC_CNC;
                case DNCLib.EnumMachineType.SIGMA_YQT:
                    return Strings.tisis_machine_type_YQT;
                case DNCLib.EnumMachineType.SIGMA_CH_QEXCAM:
                    return Strings.tisis_machine_type_QEXCAM;
                case DNCLib.EnumMachineType.GENERIC_ACCELEROMETER:
                    return Strings.tisis_machine_type_GENERIC_ACCELEROMETER;
                case DNCLib.EnumMachineType.RETROFIT:
                    return Strings.tisis_machine_type_RETROFIT;
                case DNCLib.EnumMachineType.BLUM:
                    return Strings.tisis_machine_type_BLUM;
                case DNCLib.EnumMachineType.NEMOS:
                    return Strings.tisis_machine_type_NEMOS;
                case DNCLib.EnumMachineType.GENERIC_IO:
                    return Strings.tisis_machine_type_GENERIC_IO;
            }
            // Unlisted or out-of-range DNCLib values end here with an empty string, as in the
            // first overload.
            return "";
        }

        /// <summary>
        /// Maps a DNCLib subtype to text with no tag. GetMachineNameWithISOType ends by calling
        /// this method, so any subtype listed only here still gets an untagged name from that
        /// method. Several labels share one Strings member, so the result cannot be mapped back to
        /// a single subtype.
        /// </summary>
        public static string GetMachineName(DNCLib.EnumMachineSubtype _MachineSubtype)
        {
            // Both one-line cases and stacked labels return at once. Labels stacked with no
            // statement between them share the next return, which is the only fall-through C#
            // permits, so no case runs into another case's body.
            switch (_MachineSubtype)
            {
                case DNCLib.EnumMachineSubtype.NEXMR2a: return Strings.MachineSubtypeName_NexS_28CT;
                case DNCLib.EnumMachineSubtype.NEXMR2a_64: return Strings.MachineSubtypeName_ENEOX13;
                case DNCLib.EnumMachineSubtype.ENEOX13: return Strings.MachineSubtypeName_EvoGCFanuc30i;
                case DNCLib.EnumMachineSubtype.NEXMR10: return Strings.MachineSubtypeName_NextS_28CTB;
                case DNCLib.EnumMachineSubtype.NEXMR10_64: return Strings.MachineSubtypeName_EvoGC;
                case DNCLib.EnumMachineSubtype.NEXMR6: return Strings.MachineSubtypeName_ProciDns;
                case DNCLib.EnumMachineSubtype.NEXMR7: return Strings.MachineSubtypeName_Proci_Evo_GC;
                case DNCLib.EnumMachineSubtype.NEXMR8: return Strings.MachineSubtypeName_Procidis_25;
                // NEXMR8_64 and PROCIDISMOUT30 are stacked, so GetMachineName(PROCIDISMOUT30) and
                // GetMachineName(NEXMR8_64) both read Procidis_25_Generic and return the same
                // string.
                case DNCLib.EnumMachineSubtype.NEXMR8_64:
                case DNCLib.EnumMachineSubtype.PROCIDISMOUT30:
                    return Strings.MachineSubtypeName_Procidis_25_Generic;
                case DNCLib.EnumMachineSubtype.PROCIDISOUT30: return Strings.MachineSubtypeName_Procidis;
                case DNCLib.EnumMachineSubtype.NEXMV2: return Strings.MachineSubtypeName_Procidis_25_3Pin;
                // Procidis_25_3PG is returned again for PROCIDISMOUT8 further down. The ISO
                // variant tags both subtypes [ISO64], so neither method tells PROCIDISMOUT8_64 and
                // PROCIDISMOUT8 apart.
                case DNCLib.EnumMachineSubtype.PROCIDISMOUT8_64: return Strings.MachineSubtypeName_Procidis_25_3PG;
                case DNCLib.EnumMachineSubtype.NEXMR9_64: return Strings.MachineSubtypeName_MultiCam;
                case DNCLib.EnumMachineSubtype.NEXMR9: return Strings.MachineSubtypeName_MultiCamV2;
                case DNCLib.EnumMachineSubtype.NEXMR1a: return Strings.MachineSubtypeName_Swiss21;
                case DNCLib.EnumMachineSubtype.NEXMR1a_64: return Strings.MachineSubtypeName_Swiss_21_64;
                case DNCLib.EnumMachineSubtype.NEXMR5: return Strings.MachineSubtypeName_Swiss_26;
                case DNCLib.EnumMachineSubtype.NEXMR5_500: return Strings.MachineSubtypeName_Swiss_42;
                // The three CS250 subtypes are the only ones the ISO variant returns without a
                // tag, so for these values both methods produce the same string.
                case DNCLib.EnumMachineSubtype.CS250_21: return Strings.MachineSubtypeName_CS_SWISS21;
                case DNCLib.EnumMachineSubtype.CS250_26: return Strings.MachineSubtypeName_CS_SWISS26;
                case DNCLib.EnumMachineSubtype.CS250_32: return Strings.MachineSubtypeName_CS_SWISS32;
                case DNCLib.EnumMachineSubtype.NEXMR3: return Strings.MachineSubtypeName_Swiss42_44;
                case DNCLib.EnumMachineSubtype.NEXMR3_64: return Strings.MachineSubtypeName_Swiss_26_64;
                case DNCLib.EnumMachineSubtype.NEXMR11: return Strings.MachineSubtypeName_Swiss26_2YQT;
                case DNCLib.EnumMachineSubtype.NEXMR12: return Strings.MachineSubtypeName_Swiss36;
                case DNCLib.EnumMachineSubtype.NEXMR14: return Strings.MachineSubtypeName_PROCIDIS_2A;
                case DNCLib.EnumMachineSubtype.NEXMR15: return Strings.MachineSubtypeName_PROCIDIS_1AX;
                // NEXSG22 sits among the NEXMR entries and reads its own PROCIDIS_4X member. The
                // label prefix does not group the cases; only the label itself matters.
                case DNCLib.EnumMachineSubtype.NEXSG22: return Strings.MachineSubtypeName_PROCIDIS_4X;
                case DNCLib.EnumMachineSubtype.NEXMR19: return Strings.MachineSubtypeName_PROCIDIS_4X43_1X;
                case DNCLib.EnumMachineSubtype.AT5B6: return Strings.MachineSubtypeName_AT5B6;
                case DNCLib.EnumMachineSubtype.NEXMR16: return Strings.MachineSubtypeName_PROCIDIS_4X43_Sx3_Mh6;
                case DNCLib.EnumMachineSubtype.NEXMR18: return Strings.MachineSubtypeName_PROCIDIS_4X43_3_0x_Mh6;
                // NEXMR19_0, NEXMR19_1, NEXMR18_0, NEXMR16_0 and NEXMR17_0 are separate members
                // from NEXMR19, NEXMR18 and NEXMR16 above, and each returns a different Strings
                // member from those.
                case DNCLib.EnumMachineSubtype.NEXMR19_0: return Strings.MachineSubtypeName_PROCIDIS_AXY_4_3;
                case DNCLib.EnumMachineSubtype.NEXMR19_1: return Strings.MachineSubtypeName_PROCIDIS_AXY_4_3_2X;
                case DNCLib.EnumMachineSubtype.NEXMR18_0: return Strings.MachineSubtypeName_PROCIDIS_AXY_4_3_3_0x;
                case DNCLib.EnumMachineSubtype.NEXMR16_0: return Strings.MachineSubtypeName_PROCIDIS_AXY_4_3_SX3;
                case DNCLib.EnumMachineSubtype.NEXMR17_0: return Strings.MachineSubtypeName_AXY_DIS_1_0;
                case DNCLib.EnumMachineSubtype.NEXMR23: return Strings.MachineSubtypeName_XY0_4SPINDIS_4;
                case DNCLib.EnumMachineSubtype.NEXMR24_0: return Strings.MachineSubtypeName_XY0_4SPINDIS_6;
                case DNCLib.EnumMachineSubtype.NEXMR24_1: return Strings.MachineSubtypeName_XY0_4SPINDIS_12;
                case DNCLib.EnumMachineSubtype.NEXMR25: return Strings.MachineSubtypeName_XY0_4SPINDIS_8;
                case DNCLib.EnumMachineSubtype.NEXMR20: return Strings.MachineSubtypeName_ProciDIS_32SX33Y43M64;
                case DNCLib.EnumMachineSubtype.NEXMR22: return Strings.MachineSubtypeName_Proci32SX33YSx33M64;
                case DNCLib.EnumMachineSubtype.NEXMR26: return Strings.MachineSubtypeName_PROCIDIS_32_1X_33_1Y_52MILL;
                case DNCLib.EnumMachineSubtype.NEXMR26_1: return Strings.MachineSubtypeName_PROCIDIS_32_1X_33_1Y_33_1U_52MILL;
                case DNCLib.EnumMachineSubtype.NEXMR27: return Strings.MachineSubtypeName_PROCIDIS_ASRS_16_2X;
                case DNCLib.EnumMachineSubtype.NEXMR28_G: return Strings.MachineSubtypeName_PROCIDIS_32_1X_43_G_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR28_S: return Strings.MachineSubtypeName_PROCIDIS_32_1X_43_S_MILL;
                // PROCIDISMOUT8 shares its text with PROCIDISMOUT8_64, listed earlier, and both
                // receive the same [ISO64] tag in the ISO variant.
                case DNCLib.EnumMachineSubtype.PROCIDISMOUT8:
                    return Strings.MachineSubtypeName_Procidis_25_3PG;
                case DNCLib.EnumMachineSubtype.PROCIDISMOUT30_UNIVERSAL:
                    return Strings.MachineSubtypeName_Procidis_Universal;
                case DNCLib.EnumMachineSubtype.PROCIDISOUT30_AXY_DIS:
                    return Strings.MachineSubtypeName_PROCIDIS_AXY_DIS;
                case DNCLib.EnumMachineSubtype.NEXMR29_G:
                    return Strings.MachineSubtypeName_PROCIDIS_42_XYBC_W;
                case DNCLib.EnumMachineSubtype.NEXMR29_M:
                    return Strings.MachineSubtypeName_PROCIDIS_42_XYBC_W_2X33;
                case DNCLib.EnumMachineSubtype.NEXMR34:
                    return Strings.MachineSubtypeName_XFP_540AX;
                case DNCLib.EnumMachineSubtype.NEXMR34_NC:
                    return Strings.MachineSubtypeName_XFP_540AX_NC;
                // NEXMR42_6_ST is the only NEXMR42 member here with its own text, UNIVERSAL_4X43.
                // Every other NEXMR42 member listed falls into the stacked group that follows.
                case DNCLib.EnumMachineSubtype.NEXMR42_6_ST:
                    return Strings.MachineSubtypeName_UNIVERSAL_4X43;
                // Ten labels share one return, so NEXMR42_4_ZB, NEXMR42_G and the other eight all
                // yield the XFP_4X43 text. To give one of them its own text, move its label out of
                // the stack into a separate case with its own return; the other nine keep the
                // shared text.
                case DNCLib.EnumMachineSubtype.NEXMR42_6_MOT:
                case DNCLib.EnumMachineSubtype.NEXMR42_6_MT:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_MT_ZT:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_MT_UB:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_MLT_ZT:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_MLT_UB:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_ZB:
                case DNCLib.EnumMachineSubtype.NEXMR42_G_ST:
                case DNCLib.EnumMachineSubtype.NEXMR42_G_STD:
                case DNCLib.EnumMachineSubtype.NEXMR42_G:
                    return Strings.MachineSubtypeName_XFP_4X43;
                // The NEXMR43 members return the _NL variants of the 4X42 names, while the NEXMR47
                // members below return the same names without _NL, plus two _LL variants. Each
                // label reads a distinct member.
                case DNCLib.EnumMachineSubtype.NEXMR43_ST:
                    return Strings.MachineSubtypeName_XFP_4X42_ST_NL;
                case DNCLib.EnumMachineSubtype.NEXMR43_MT:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_NL;
                case DNCLib.EnumMachineSubtype.NEXMR43_MOT:
                    return Strings.MachineSubtypeName_XFP_4X42_MOT_NL;
                case DNCLib.EnumMachineSubtype.NEXMR47_ST:
                    return Strings.MachineSubtypeName_XFP_4X42_ST;
                case DNCLib.EnumMachineSubtype.NEXMR47_MT:
                    return Strings.MachineSubtypeName_XFP_4X42_MT;
                case DNCLib.EnumMachineSubtype.NEXMR47_MT_LL:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_LL;
                case DNCLib.EnumMachineSubtype.NEXMR47_MOT:
                    return Strings.MachineSubtypeName_XFP_4X42_MOT;
                case DNCLib.EnumMachineSubtype.NEXMR47_MOT_LL:
                    return Strings.MachineSubtypeName_XFP_4X42_MOT_LL;
                // Within NEXMR50_3 and NEXMR51_3 the _G and _S suffixes pick the G and S texts,
                // for the 6X and 8X names respectively.
                case DNCLib.EnumMachineSubtype.NEXMR50_3_G:
                    return Strings.MachineSubtypeName_XFP_6X_G;
                case DNCLib.EnumMachineSubtype.NEXMR50_3_S:
                    return Strings.MachineSubtypeName_XFP_6X_S;
                case DNCLib.EnumMachineSubtype.NEXMR51_3_G:
                    return Strings.MachineSubtypeName_XFP_8X_G;
                case DNCLib.EnumMachineSubtype.NEXMR51_3_S:
                    return Strings.MachineSubtypeName_XFP_8X_S;
                // The four NEXMR48 members each read a different 6X member, two of them from the
                // ALESATORI set.
                case DNCLib.EnumMachineSubtype.NEXMR48_MA:
                    return Strings.MachineSubtypeName_XFP_6X_MOT_ALESATORI;
                case DNCLib.EnumMachineSubtype.NEXMR48_MA6_ST:
                    return Strings.MachineSubtypeName_XFP_6X_ST;
                case DNCLib.EnumMachineSubtype.NEXMR48_MA6_MOT:
                    return Strings.MachineSubtypeName_XFP_6X_MOT;
                case DNCLib.EnumMachineSubtype.NEXMR48_MA_ST:
                    return Strings.MachineSubtypeName_XFP_6X_ALESATORI_ST;
                case DNCLib.EnumMachineSubtype.NEXMR49_8_ST:
                    return Strings.MachineSubtypeName_XFP_8X_ST;
                case DNCLib.EnumMachineSubtype.NEXMR49_8_MOT:
                    return Strings.MachineSubtypeName_XFP_8X_MOT;
                case DNCLib.EnumMachineSubtype.NEXMR49_M_ST:
                    return Strings.MachineSubtypeName_XFP_8X_ALESATORI_ST;
                case DNCLib.EnumMachineSubtype.NEXMR56_3_ST:
                    return Strings.MachineSubtypeName_XFP_6X_OPERALEV;
                case DNCLib.EnumMachineSubtype.NEXMR56_3_ST1:
                    return Strings.MachineSubtypeName_XFP_6X_OPERALEV_NL;
                // NEXMR66 maps to the M1 texts and NEXMR67 to the M2 texts. In both, the _MT1
                // suffix selects the _NL variant.
                case DNCLib.EnumMachineSubtype.NEXMR66_M1_MT:
                    return Strings.MachineSubtypeName_XFP_706AX_MT_M1;
                case DNCLib.EnumMachineSubtype.NEXMR66_M1_MT1:
                    return Strings.MachineSubtypeName_XFP_706AX_MT_NL_M1;
                case DNCLib.EnumMachineSubtype.NEXMR67_M1_MT:
                    return Strings.MachineSubtypeName_XFP_706AX_MT_M2;
                case DNCLib.EnumMachineSubtype.NEXMR67_M1_MT1:
                    return Strings.MachineSubtypeName_XFP_706AX_MT_NL_M2;
                // Sixteen NEXMR71_4 members form four groups whose texts end in M1 to M4. The enum
                // suffixes do not step evenly: NEXMR71_4_MT1 gives XFP_4X42_MT_M1 while
                // NEXMR71_4_MT gives XFP_4X42_MT_NL_M1, and NEXMR71_4_MT12 gives MT_M2. Read each
                // pair as written rather than infer a pattern.
                case DNCLib.EnumMachineSubtype.NEXMR71_4_ST:
                    return Strings.MachineSubtypeName_XFP_4X42_M1;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT1:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_M1;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_NL_M1;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MOT:
                    return Strings.MachineSubtypeName_XFP_4X42_MOT_NL_M1;
                // Second group, ending in M2: ST1, MT12, MT1_2 and MOT2.
                case DNCLib.EnumMachineSubtype.NEXMR71_4_ST1:
                    return Strings.MachineSubtypeName_XFP_4X42_M2;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT12:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_M2;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT1_2:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_NL_M2;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MOT2:
                    return Strings.MachineSubtypeName_XFP_4X42_MOT_NL_M2;
                // Third group, ending in M3: ST2, MT2, MT1_3 and MOT3.
                case DNCLib.EnumMachineSubtype.NEXMR71_4_ST2:
                    return Strings.MachineSubtypeName_XFP_4X42_M3;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT2:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_M3;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT1_3:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_NL_M3;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MOT3:
                    return Strings.MachineSubtypeName_XFP_4X42_MOT_NL_M3;
                // Fourth group, ending in M4: ST3, MT3, MT1_4 and MOT4.
                case DNCLib.EnumMachineSubtype.NEXMR71_4_ST3:
                    return Strings.MachineSubtypeName_XFP_4X42_M4;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT3:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_M4;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT1_4:
                    return Strings.MachineSubtypeName_XFP_4X42_MT_NL_M4;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MOT4:
                    return Strings.MachineSubtypeName_XFP_4X42_MOT_NL_M4;
                // NEXMR75 reads the 8X65 texts and NEXMR76 the 6X65 texts, with an ST and a MOT
                // member each.
                case DNCLib.EnumMachineSubtype.NEXMR75_8_ST:
                    return Strings.MachineSubtypeName_XFP_8X65_ST;
                case DNCLib.EnumMachineSubtype.NEXMR75_8_MOT:
                    return Strings.MachineSubtypeName_XFP_8X65_MOT;
                case DNCLib.EnumMachineSubtype.NEXMR76_6_ST:
                    return Strings.MachineSubtypeName_XFP_6X65_ST;
                case DNCLib.EnumMachineSubtype.NEXMR76_MOT:
                    return Strings.MachineSubtypeName_XFP_6X65_MOT;
                // NEXMR86, NEXMR87 and NEXMR88 map in order to the 4X42, 6X and 8X AUTOBLUM texts.
                case DNCLib.EnumMachineSubtype.NEXMR86:
                    return Strings.MachineSubtypeName_XFP_4X42_AUTOBLUM;
                case DNCLib.EnumMachineSubtype.NEXMR87:
                    return Strings.MachineSubtypeName_XFP_6X_AUTOBLUM;
                case DNCLib.EnumMachineSubtype.NEXMR88:
                    return Strings.MachineSubtypeName_XFP_8X_AUTOBLUM;
                // In each of NEXMR89, NEXMR90 and NEXMR91, the suffixes _0, _1 and _2 select the
                // G_MILL, S_MILL and S_TO_STANDARD texts in that order, for the 42, 6X and 8X
                // names.
                case DNCLib.EnumMachineSubtype.NEXMR89_0:
                    return Strings.MachineSubtypeName_XFP_42_NGC_G_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR89_1:
                    return Strings.MachineSubtypeName_XFP_42_NGC_S_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR89_2:
                    return Strings.MachineSubtypeName_XFP_42_NGC_S_TO_STANDARD;
                case DNCLib.EnumMachineSubtype.NEXMR90_0:
                    return Strings.MachineSubtypeName_XFP_6X_NGC_G_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR90_1:
                    return Strings.MachineSubtypeName_XFP_6X_NGC_S_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR90_2:
                    return Strings.MachineSubtypeName_XFP_6X_NGC_S_TO_STANDARD;
                case DNCLib.EnumMachineSubtype.NEXMR91_0:
                    return Strings.MachineSubtypeName_XFP_8X_NGC_G_MILL;
                // This case reads a member spelled with a lower-case x (XFP_8x_NGC_S_MILL). The
                // spelling is part of the member's name and cannot be changed here on its own.
                case DNCLib.EnumMachineSubtype.NEXMR91_1:
                    return Strings.MachineSubtypeName_XFP_8x_NGC_S_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR91_2:
                    return Strings.MachineSubtypeName_XFP_8X_NGC_S_TO_STANDARD;
                case DNCLib.EnumMachineSubtype.NEXMR92:
                    return Strings.MachineSubtypeName_XFP_ASRS;
            }
            // Any subtype not listed above ends here with an empty string, including values cast
            // from numbers that no member has.
            return "";
        }

        /// <summary>
        /// Uses the same subtype table as GetMachineName but puts a bracketed tag with a trailing
        /// space in front of the text. For example, NEXMR2a gives "[ISO66] " followed by the
        /// NexS_28CT text, and NEXMR2a_64 gives "[ISO64] " followed by the ENEOX13 text. The tag is
        /// written per case and is not derived from the enum name.
        /// </summary>
        public static string GetMachineNameWithISOType(DNCLib.EnumMachineSubtype _MachineSubtype)
        {
            // Each tagged case builds a new string with +. In C# a null operand counts as empty in
            // string concatenation, so if a Strings member were null the result would be the tag
            // alone, not an exception.
            switch (_MachineSubtype)
            {
                // The cases follow the same order as GetMachineName's switch and return the same
                // Strings member as the matching case there, so the two methods can be compared
                // side by side when editing.
                case DNCLib.EnumMachineSubtype.NEXMR2a: return "[ISO66] " + Strings.MachineSubtypeName_NexS_28CT;
                // Ten subtypes get [ISO64]: NEXMR2a_64, NEXMR10_64, NEXMR8_64, PROCIDISMOUT30,
                // PROCIDISMOUT8_64, NEXMR9_64, NEXMR1a_64, NEXMR3_64, PROCIDISMOUT8 and
                // PROCIDISMOUT30_UNIVERSAL. Every other tagged case gets [ISO66].
                case DNCLib.EnumMachineSubtype.NEXMR2a_64: return "[ISO64] " + Strings.MachineSubtypeName_ENEOX13;
                case DNCLib.EnumMachineSubtype.ENEOX13: return "[ISO66] " + Strings.MachineSubtypeName_EvoGCFanuc30i;
                case DNCLib.EnumMachineSubtype.NEXMR10: return "[ISO66] " + Strings.MachineSubtypeName_NextS_28CTB;
                case DNCLib.EnumMachineSubtype.NEXMR10_64: return "[ISO64] " + Strings.MachineSubtypeName_EvoGC;
                case DNCLib.EnumMachineSubtype.NEXMR6: return "[ISO66] " + Strings.MachineSubtypeName_ProciDns;
                case DNCLib.EnumMachineSubtype.NEXMR7: return "[ISO66] " + Strings.MachineSubtypeName_Proci_Evo_GC;
                case DNCLib.EnumMachineSubtype.NEXMR8: return "[ISO66] " + Strings.MachineSubtypeName_Procidis_25;
                // The stacked pair shares one tagged return, so NEXMR8_64 and PROCIDISMOUT30 give
                // identical strings here, as they do in the untagged method.
                case DNCLib.EnumMachineSubtype.NEXMR8_64:
                case DNCLib.EnumMachineSubtype.PROCIDISMOUT30:
                    return "[ISO64] " + Strings.MachineSubtypeName_Procidis_25_Generic;
                case DNCLib.EnumMachineSubtype.PROCIDISOUT30: return "[ISO66] " + Strings.MachineSubtypeName_Procidis;
                case DNCLib.EnumMachineSubtype.NEXMV2: return "[ISO66] " + Strings.MachineSubtypeName_Procidis_25_3Pin;
                case DNCLib.EnumMachineSubtype.PROCIDISMOUT8_64: return "[ISO64] " + Strings.MachineSubtypeName_Procidis_25_3PG;
                case DNCLib.EnumMachineSubtype.NEXMR9_64: return "[ISO64] " + Strings.MachineSubtypeName_MultiCam;
                case DNCLib.EnumMachineSubtype.NEXMR9: return "[ISO66] " + Strings.MachineSubtypeName_MultiCamV2;
                case DNCLib.EnumMachineSubtype.NEXMR1a: return "[ISO66] " + Strings.MachineSubtypeName_Swiss21;
                case DNCLib.EnumMachineSubtype.NEXMR1a_64: return "[ISO64] " + Strings.MachineSubtypeName_Swiss_21_64;
                case DNCLib.EnumMachineSubtype.NEXMR5: return "[ISO66] " + Strings.MachineSubtypeName_Swiss_26;
                case DNCLib.EnumMachineSubtype.NEXMR5_500: return "[ISO66] " + Strings.MachineSubtypeName_Swiss_42;
                // The three CS250 cases return the bare text with no tag and no leading space. For
                // example, CS250_26 gives just the CS_SWISS26 text, the same as
                // GetMachineName(CS250_26).
                case DNCLib.EnumMachineSubtype.CS250_21: return Strings.MachineSubtypeName_CS_SWISS21;
                case DNCLib.EnumMachineSubtype.CS250_26: return Strings.MachineSubtypeName_CS_SWISS26;
                case DNCLib.EnumMachineSubtype.CS250_32: return Strings.MachineSubtypeName_CS_SWISS32;
                case DNCLib.EnumMachineSubtype.NEXMR3: return "[ISO66] " + Strings.MachineSubtypeName_Swiss42_44;
                case DNCLib.EnumMachineSubtype.NEXMR3_64: return "[ISO64] " + Strings.MachineSubtypeName_Swiss_26_64;
                case DNCLib.EnumMachineSubtype.NEXMR11: return "[ISO66] " + Strings.MachineSubtypeName_Swiss26_2YQT;
                case DNCLib.EnumMachineSubtype.NEXMR12: return "[ISO66] " + Strings.MachineSubtypeName_Swiss36;

                // From NEXMR14 through NEXMR28_S every case is tagged [ISO66].
                case DNCLib.EnumMachineSubtype.NEXMR14: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_2A;
                case DNCLib.EnumMachineSubtype.NEXMR15: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_1AX;
                case DNCLib.EnumMachineSubtype.NEXSG22: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_4X;
                case DNCLib.EnumMachineSubtype.NEXMR19: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_4X43_1X;
                case DNCLib.EnumMachineSubtype.AT5B6: return "[ISO66] " + Strings.MachineSubtypeName_AT5B6;
                case DNCLib.EnumMachineSubtype.NEXMR16: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_4X43_Sx3_Mh6;
                case DNCLib.EnumMachineSubtype.NEXMR18: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_4X43_3_0x_Mh6;
                case DNCLib.EnumMachineSubtype.NEXMR19_0: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_AXY_4_3;
                case DNCLib.EnumMachineSubtype.NEXMR19_1: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_AXY_4_3_2X;
                case DNCLib.EnumMachineSubtype.NEXMR18_0: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_AXY_4_3_3_0x;
                case DNCLib.EnumMachineSubtype.NEXMR16_0: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_AXY_4_3_SX3;
                case DNCLib.EnumMachineSubtype.NEXMR17_0: return "[ISO66] " + Strings.MachineSubtypeName_AXY_DIS_1_0;
                case DNCLib.EnumMachineSubtype.NEXMR23: return "[ISO66] " + Strings.MachineSubtypeName_XY0_4SPINDIS_4;
                case DNCLib.EnumMachineSubtype.NEXMR24_0: return "[ISO66] " + Strings.MachineSubtypeName_XY0_4SPINDIS_6;
                case DNCLib.EnumMachineSubtype.NEXMR24_1: return "[ISO66] " + Strings.MachineSubtypeName_XY0_4SPINDIS_12;
                case DNCLib.EnumMachineSubtype.NEXMR25: return "[ISO66] " + Strings.MachineSubtypeName_XY0_4SPINDIS_8;
                case DNCLib.EnumMachineSubtype.NEXMR20: return "[ISO66] " + Strings.MachineSubtypeName_ProciDIS_32SX33Y43M64;
                case DNCLib.EnumMachineSubtype.NEXMR22: return "[ISO66] " + Strings.MachineSubtypeName_Proci32SX33YSx33M64;
                case DNCLib.EnumMachineSubtype.NEXMR26: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_32_1X_33_1Y_52MILL;
                case DNCLib.EnumMachineSubtype.NEXMR26_1: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_32_1X_33_1Y_33_1U_52MILL;
                case DNCLib.EnumMachineSubtype.NEXMR27: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_ASRS_16_2X;
                case DNCLib.EnumMachineSubtype.NEXMR28_G: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_32_1X_43_G_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR28_S: return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_32_1X_43_S_MILL;

                // PROCIDISMOUT8 takes [ISO64] like PROCIDISMOUT8_64, so the two subtypes return
                // identical strings here too.
                case DNCLib.EnumMachineSubtype.PROCIDISMOUT8:
                    return "[ISO64] " + Strings.MachineSubtypeName_Procidis_25_3PG;
                // PROCIDISMOUT30_UNIVERSAL is tagged [ISO64], while PROCIDISOUT30_AXY_DIS just
                // below is tagged [ISO66].
                case DNCLib.EnumMachineSubtype.PROCIDISMOUT30_UNIVERSAL:
                    return "[ISO64] " + Strings.MachineSubtypeName_Procidis_Universal;
                case DNCLib.EnumMachineSubtype.PROCIDISOUT30_AXY_DIS:
                    return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_AXY_DIS;
                case DNCLib.EnumMachineSubtype.NEXMR29_G:
                    return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_42_XYBC_W;
                case DNCLib.EnumMachineSubtype.NEXMR29_M:
                    return "[ISO66] " + Strings.MachineSubtypeName_PROCIDIS_42_XYBC_W_2X33;

                // From NEXMR34 to the end of the switch every case is tagged [ISO66].
                case DNCLib.EnumMachineSubtype.NEXMR34:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_540AX;
                case DNCLib.EnumMachineSubtype.NEXMR34_NC:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_540AX_NC;
                case DNCLib.EnumMachineSubtype.NEXMR42_6_ST:
                    return "[ISO66] " + Strings.MachineSubtypeName_UNIVERSAL_4X43;
                // The same ten stacked NEXMR42 labels as in GetMachineName share one [ISO66]
                // return. NEXMR42_6_ST, above, keeps its separate UNIVERSAL_4X43 text.
                case DNCLib.EnumMachineSubtype.NEXMR42_6_MOT:
                case DNCLib.EnumMachineSubtype.NEXMR42_6_MT:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_MT_ZT:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_MT_UB:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_MLT_ZT:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_MLT_UB:
                case DNCLib.EnumMachineSubtype.NEXMR42_4_ZB:
                case DNCLib.EnumMachineSubtype.NEXMR42_G_ST:
                case DNCLib.EnumMachineSubtype.NEXMR42_G_STD:
                case DNCLib.EnumMachineSubtype.NEXMR42_G:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_4X43;
                case DNCLib.EnumMachineSubtype.NEXMR43_ST:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_4X42_ST_NL;
                case DNCLib.EnumMachineSubtype.NEXMR43_MT:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_4X42_MT_NL;
                case DNCLib.EnumMachineSubtype.NEXMR43_MOT:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_4X42_MOT_NL;
                case DNCLib.EnumMachineSubtype.NEXMR47_ST:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_4X42_ST;
                case DNCLib.EnumMachineSubtype.NEXMR47_MT:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_4X42_MT;
                case DNCLib.EnumMachineSubtype.NEXMR47_MT_LL:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_4X42_MT_LL;
                case DNCLib.EnumMachineSubtype.NEXMR47_MOT:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_4X42_MOT;
                case DNCLib.EnumMachineSubtype.NEXMR47_MOT_LL:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_4X42_MOT_LL;
                case DNCLib.EnumMachineSubtype.NEXMR50_3_G:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_6X_G;
                case DNCLib.EnumMachineSubtype.NEXMR50_3_S:
                    return "[ISO66] " + Strings.MachineSubtypeName_XFP_6X_S;
                case DNCLib.EnumMachineSubtype.NEXMR51_3_G:
                   // The extra space before + lies outside the literal, so the tag is still
                   // exactly "[ISO66] " with one trailing space, like the cases above.
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8X_G;
                case DNCLib.EnumMachineSubtype.NEXMR51_3_S:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8X_S;
                case DNCLib.EnumMachineSubtype.NEXMR48_MA:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_MOT_ALESATORI;
                case DNCLib.EnumMachineSubtype.NEXMR48_MA6_ST:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_ST;
                case DNCLib.EnumMachineSubtype.NEXMR48_MA6_MOT:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_MOT;
                case DNCLib.EnumMachineSubtype.NEXMR48_MA_ST:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_ALESATORI_ST;
                case DNCLib.EnumMachineSubtype.NEXMR49_8_ST:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8X_ST;
                case DNCLib.EnumMachineSubtype.NEXMR49_8_MOT:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8X_MOT;
                case DNCLib.EnumMachineSubtype.NEXMR49_M_ST:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8X_ALESATORI_ST;
                case DNCLib.EnumMachineSubtype.NEXMR56_3_ST:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_OPERALEV;
                case DNCLib.EnumMachineSubtype.NEXMR56_3_ST1:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_OPERALEV_NL;
                case DNCLib.EnumMachineSubtype.NEXMR66_M1_MT:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_706AX_MT_M1;
                case DNCLib.EnumMachineSubtype.NEXMR66_M1_MT1:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_706AX_MT_NL_M1;
                case DNCLib.EnumMachineSubtype.NEXMR67_M1_MT:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_706AX_MT_M2;
                case DNCLib.EnumMachineSubtype.NEXMR67_M1_MT1:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_706AX_MT_NL_M2;
                // The NEXMR71_4 cases repeat the uneven suffix-to-M1..M4 pairing of the untagged
                // table, each with the [ISO66] tag.
                case DNCLib.EnumMachineSubtype.NEXMR71_4_ST:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_M1;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT1:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MT_M1;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MT_NL_M1;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MOT:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MOT_NL_M1;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_ST1:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_M2;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT12:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MT_M2;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT1_2:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MT_NL_M2;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MOT2:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MOT_NL_M2;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_ST2:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_M3;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT2:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MT_M3;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT1_3:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MT_NL_M3;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MOT3:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MOT_NL_M3;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_ST3:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_M4;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT3:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MT_M4;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MT1_4:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MT_NL_M4;
                case DNCLib.EnumMachineSubtype.NEXMR71_4_MOT4:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_MOT_NL_M4;
                case DNCLib.EnumMachineSubtype.NEXMR75_8_ST:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8X65_ST;
                case DNCLib.EnumMachineSubtype.NEXMR75_8_MOT:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8X65_MOT;
                case DNCLib.EnumMachineSubtype.NEXMR76_6_ST:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X65_ST;
                case DNCLib.EnumMachineSubtype.NEXMR76_MOT:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X65_MOT;
                // The AUTOBLUM and NGC cases that follow mirror the untagged table one for one,
                // tag aside.
                case DNCLib.EnumMachineSubtype.NEXMR86:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_4X42_AUTOBLUM;
                case DNCLib.EnumMachineSubtype.NEXMR87:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_AUTOBLUM;
                case DNCLib.EnumMachineSubtype.NEXMR88:
                   return "[ISO66] " + Strings.MachineSubtypeName_XFP_8X_AUTOBLUM;
                case DNCLib.EnumMachineSubtype.NEXMR89_0:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_42_NGC_G_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR89_1:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_42_NGC_S_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR89_2:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_42_NGC_S_TO_STANDARD;
                case DNCLib.EnumMachineSubtype.NEXMR90_0:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_NGC_G_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR90_1:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_NGC_S_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR90_2:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_6X_NGC_S_TO_STANDARD;
                case DNCLib.EnumMachineSubtype.NEXMR91_0:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8X_NGC_G_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR91_1:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8x_NGC_S_MILL;
                case DNCLib.EnumMachineSubtype.NEXMR91_2:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_8X_NGC_S_TO_STANDARD;
                // NEXMR92 is the last case, and after it control falls to the untagged fallback.
                case DNCLib.EnumMachineSubtype.NEXMR92:
                   return "[ISO66] "  + Strings.MachineSubtypeName_XFP_ASRS;
            }
            // Reached only for subtypes that no case above lists. Since _MachineSubtype is a
            // DNCLib.EnumMachineSubtype, this calls the untagged subtype overload, not a type
            // overload, which returns untagged text or "" if it does not list the value either. A
            // cast from a number with no member misses both switches and yields "".
            return GetMachineName(_MachineSubtype);
        }

        /// <summary>
        /// Maps a machine family to text. Unlike the other methods, the empty-string fallback sits
        /// in a default branch, but the effect on unlisted or out-of-range values is the same: ""
        /// with no exception.
        /// </summary>
        public static string GetMachineFamilyName(Model.EnumMachineFamily _MachineFamily)
        {
            switch (_MachineFamily)
            {
                case Model.EnumMachineFamily.Chucker:
                    return Strings.MachineFamily_CHUCKER;
                case Model.EnumMachineFamily.Accelerometer:
                    return Strings.MachineFamily_ACCELEROMETRO;
                // Generic is the one family that reads a Strings member outside the MachineFamily_
                // set, tisis_Generic.
                case Model.EnumMachineFamily.Generic:
                    return Strings.tisis_Generic;
                case Model.EnumMachineFamily.Watchdog:
                    return Strings.MachineFamily_WATCHDOG;
                // The four ENG families each read their own MachineFamily_ENG member, matched by
                // the number in the label.
                case Model.EnumMachineFamily.ENG6x:
                    return Strings.MachineFamily_ENG6X;
                case Model.EnumMachineFamily.ENG43x:
                    return Strings.MachineFamily_ENG43X;
                case Model.EnumMachineFamily.ENG13x:
                    return Strings.MachineFamily_ENG13X;
                case Model.EnumMachineFamily.ENG26x:
                    return Strings.MachineFamily_ENG26X;
                // Catches every family not named above, including numbers cast to the enum that no
                // member has.
                default:
                    return "";
            }
        }
    }
}
