using System;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    /// <summary>
    ///     Short-named forwarders the data access classes call, each onto the FOCAS function of the same shape,
    ///     and the FOCAS functions they need that had no declaration.
    /// </summary>
    public partial class FocasWrapperObnotec
    {
        /// <summary>
        ///     Header of an IODBPSD block (datano, type): the length argument is DATA plus the data bytes.
        /// </summary>
        public static class IODBPSD
        {
            public const short DATA = 4;
        }

        public static short rdpmcrng(ushort FlibHndl, short adr_type, short data_type, ushort s_number, ushort e_number, ushort length, IODBPMC_BYTE buf)
        {
            return pmc_rdpmcrng(FlibHndl, adr_type, data_type, s_number, e_number, length, buf);
        }

        public static short wrpmcrng(ushort FlibHndl, ushort length, IODBPMC_BYTE buf)
        {
            return pmc_wrpmcrng(FlibHndl, length, buf);
        }

        public static short rdpmcrng(ushort FlibHndl, short adr_type, short data_type, ushort s_number, ushort e_number, ushort length, IODBPMC_SHORT buf)
        {
            return pmc_rdpmcrng(FlibHndl, adr_type, data_type, s_number, e_number, length, buf);
        }

        public static short wrpmcrng(ushort FlibHndl, ushort length, IODBPMC_SHORT buf)
        {
            return pmc_wrpmcrng(FlibHndl, length, buf);
        }

        public static short rdpmcrng(ushort FlibHndl, short adr_type, short data_type, ushort s_number, ushort e_number, ushort length, IODBPMC_INT buf)
        {
            return pmc_rdpmcrng(FlibHndl, adr_type, data_type, s_number, e_number, length, buf);
        }

        public static short wrpmcrng(ushort FlibHndl, ushort length, IODBPMC_INT buf)
        {
            return pmc_wrpmcrng(FlibHndl, length, buf);
        }

        public static short pmc_rdiodbpsd(ushort FlibHndl, short number, short axis, short length, IODBPSD_BOOL buf)
        {
            return cnc_rdparam(FlibHndl, number, axis, length, buf);
        }

        public static short pmc_wrpmcrng(ushort FlibHndl, short length, IODBPSD_BOOL buf)
        {
            return cnc_wrparam(FlibHndl, length, buf);
        }

        public static short pmc_rdiodbpsd(ushort FlibHndl, short number, short axis, short length, IODBPSD_BYTE buf)
        {
            return cnc_rdparam(FlibHndl, number, axis, length, buf);
        }

        public static short pmc_wrpmcrng(ushort FlibHndl, short length, IODBPSD_BYTE buf)
        {
            return cnc_wrparam(FlibHndl, length, buf);
        }

        public static short pmc_rdiodbpsd(ushort FlibHndl, short number, short axis, short length, IODBPSD_SBYTE buf)
        {
            return cnc_rdparam(FlibHndl, number, axis, length, buf);
        }

        public static short pmc_wrpmcrng(ushort FlibHndl, short length, IODBPSD_SBYTE buf)
        {
            return cnc_wrparam(FlibHndl, length, buf);
        }

        public static short pmc_rdiodbpsd(ushort FlibHndl, short number, short axis, short length, IODBPSD_SHORT buf)
        {
            return cnc_rdparam(FlibHndl, number, axis, length, buf);
        }

        public static short pmc_wrpmcrng(ushort FlibHndl, short length, IODBPSD_SHORT buf)
        {
            return cnc_wrparam(FlibHndl, length, buf);
        }

        public static short pmc_rdiodbpsd(ushort FlibHndl, short number, short axis, short length, IODBPSD_INT buf)
        {
            return cnc_rdparam(FlibHndl, number, axis, length, buf);
        }

        public static short pmc_wrpmcrng(ushort FlibHndl, short length, IODBPSD_INT buf)
        {
            return cnc_wrparam(FlibHndl, length, buf);
        }

        public static short pmc_rdiodbpsd(ushort FlibHndl, short number, short axis, short length, IODBPSD_REAL buf)
        {
            return cnc_rdparam(FlibHndl, number, axis, length, buf);
        }

        public static short pmc_wrpmcrng(ushort FlibHndl, short length, IODBPSD_REAL buf)
        {
            return cnc_wrparam(FlibHndl, length, buf);
        }

        public static short ReadDiagnosByte(ushort FlibHndl, short number, short axis, short length, ODBDGN_BYTE buf)
        {
            return cnc_diagnoss(FlibHndl, number, axis, length, buf);
        }

        public static short ReadDiagnosShort(ushort FlibHndl, short number, short axis, short length, ODBDGN_SHORT buf)
        {
            return cnc_diagnoss(FlibHndl, number, axis, length, buf);
        }

        public static short ReadDiagnos(ushort FlibHndl, short number, short axis, short length, ODBDGN_INT buf)
        {
            return cnc_diagnoss(FlibHndl, number, axis, length, buf);
        }

        public static short ReadDiagnosReal(ushort FlibHndl, short number, short axis, short length, ODBDGN_REAL buf)
        {
            return cnc_diagnoss(FlibHndl, number, axis, length, buf);
        }

        public static short ReadDiagnosInf(ushort FlibHndl, short number, ushort total, ODBDIAGIF buf)
        {
            return cnc_rddiaginfo(FlibHndl, number, total, buf);
        }

        public static short cnc_rdparaif2(ushort FlibHndl, short number, ref short count, ref short prev, ref short next, ODBPARAIF2 buf)
        {
            return cnc_rdparainfo3(FlibHndl, number, ref count, ref prev, ref next, buf);
        }

        public static short cnc_rdgnrlparam(ushort FlibHndl, ODBPCNC_ID buf)
        {
            return cnc_rdcncid(FlibHndl, buf);
        }

        /// <summary>
        ///     Position kinds of the axis position reads: absolute, machine, relative and distance to go.
        /// </summary>
        private static short ReadAxisPositions(ushort FlibHndl, short axis, short kind, ODBAXIS_POSITION buf)
        {
            short length = 4 + 4 * MAXIMUM_AXIS;
            switch (kind)
            {
                case 1:
                    return cnc_machine(FlibHndl, axis, length, buf);
                case 2:
                    return cnc_relative2(FlibHndl, axis, length, buf);
                case 3:
                    return cnc_distance(FlibHndl, axis, length, buf);
                default:
                    return cnc_absolute2(FlibHndl, axis, length, buf);
            }
        }

        public static short pos_LongInfoAll(ushort FlibHndl, short axis, short kind, ODBAXIS_POSITION buf)
        {
            return ReadAxisPositions(FlibHndl, axis, kind, buf);
        }

        public static short pos_All_Modif(ushort FlibHndl, short axis, short kind, ODBAXIS_POSITION buf)
        {
            return ReadAxisPositions(FlibHndl, axis, kind, buf);
        }

        public static short pos_All_Distance(ushort FlibHndl, short axis, short kind, ODBAXIS_POSITION buf)
        {
            return ReadAxisPositions(FlibHndl, axis, kind, buf);
        }

        public static short pos_SpeedAll(ushort FlibHndl, short spindle, ODBACT_SPINDLE_SPEED buf)
        {
            return cnc_acts2(FlibHndl, spindle, buf);
        }

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdparanum")]
        public static extern short cnc_rdparanum(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] FocasWrapper.ODBPARANUM buf);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_rdpmcinfo")]
        public static extern short pmcrdinf(ushort FlibHndl, short adr_type, [Out, MarshalAs(UnmanagedType.LPStruct)] FocasWrapper.ODBPMCINF buf);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_rdcntlgrp")]
        public static extern short rdcntldt(ushort FlibHndl, ref short groups);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_rdcntldata")]
        public static extern short rdpmcntl(ushort FlibHndl, short type, short groups, short length, [Out, MarshalAs(UnmanagedType.LPStruct)] FocasWrapper.IODBPMCCNTL buf);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_wrcntldata")]
        public static extern short wrpmcntl(ushort FlibHndl, short length, [In, MarshalAs(UnmanagedType.LPStruct)] FocasWrapper.IODBPMCCNTL buf);

        [DllImport(FOCAS_DLL, EntryPoint = "rdtmrpre")]
        public static extern short rdtmrpre(ushort FlibHndl, ushort s_number, ushort e_number, ref short precision);

        [DllImport(FOCAS_DLL, EntryPoint = "wrtmrpre")]
        public static extern short wrtmrpre(ushort FlibHndl, ushort s_number, ushort e_number, ref short precision);
    }
}
