using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Obnotec.TISIS.Services.Focas.Wrapper
{
    /// <summary>
    /// The FOCAS functions and structures 027's own FOCAS path calls on this wrapper
    /// (ProgramTransferFeature, ObnotecUtilities, MachineInfoPollingService), declared as
    /// 103's FocasWrapper declares them: P/Invoke into FWLIB64.dll.
    /// </summary>
    public partial class FocasWrapper
    {
        private const string FOCAS_DLL = "FWLIB64.dll";

        #region Return codes and sizes
        /// <summary>FOCAS return codes as plain numbers (EW.OK is EW_OK).</summary>
        public static class EW
        {
            public const short OK = (short)focas_ret.EW_OK;
        }

        /// <summary>Sizes of the program folder and file names (pdf functions).</summary>
        public static class List
        {
            public const int MAX_PROG_DIRNAME = 212;
            public const int MAX_PROG_FILENAME = 36;
        }
        #endregion

        #region Structures
        /// <summary>Detailed error of the last function (cnc_getdtailerr).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBERR
        {
            public short err_no;
            public short err_dtno;
        }

        /// <summary>PMC range of bytes (pmc_rdpmcrng / pmc_wrpmcrng).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPMC0
        {
            public short type_a;
            public short type_d;
            public short datano_s;
            public short datano_e;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] cdata = new byte[5];
        }

        /// <summary>PMC range of words (pmc_rdpmcrng / pmc_wrpmcrng).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPMC1
        {
            public short type_a;
            public short type_d;
            public short datano_s;
            public short datano_e;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public short[] idata = new short[5];
        }

        /// <summary>PMC range of double words (pmc_rdpmcrng / pmc_wrpmcrng).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPMC2
        {
            public short type_a;
            public short type_d;
            public short datano_s;
            public short datano_e;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public int[] ldata = new int[5];
        }

        /// <summary>CNC status (cnc_statinfo).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBST
        {
            public short hdck;
            public short tmmode;
            public short aut;
            public short run;
            public short motion;
            public short mstb;
            public short emergency;
            public short alarm;
            public short edit;
        }

        /// <summary>One alarm message (cnc_rdalmmsg2).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
        public class ODBALMMSG2
        {
            public int alm_no;
            public short type;
            public short axis;
            public short dummy;
            public short msg_len;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string alm_msg = string.Empty;
        }
        #endregion

        #region Handles and paths
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_allclibhndl3", CharSet = CharSet.Ansi)]
        public static extern short cnc_allclibhndl3(string ipaddr, ushort port, int timeout, out ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_allclibhndl")]
        public static extern short cnc_allclibhndl(out ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_freelibhndl")]
        public static extern short cnc_freelibhndl(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_setpath")]
        public static extern short cnc_setpath(ushort FlibHndl, short path_no);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_statinfo")]
        public static extern short cnc_statinfo(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBST a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdalmmsg2")]
        public static extern short cnc_rdalmmsg2(ushort FlibHndl, short type, ref short num, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBALMMSG2 a);
        #endregion

        #region Program transfer
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_dwnstart4", CharSet = CharSet.Ansi)]
        public static extern short cnc_dwnstart4(ushort FlibHndl, short type, string folder);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_download4", CharSet = CharSet.Ansi)]
        public static extern short cnc_download4(ushort FlibHndl, ref int length, StringBuilder data);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_dwnend4")]
        public static extern short cnc_dwnend4(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_getdtailerr")]
        public static extern short cnc_getdtailerr(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBERR a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_rdmain", CharSet = CharSet.Ansi)]
        public static extern short cnc_pdf_rdmain(ushort FlibHndl, StringBuilder prog_name);
        #endregion

        #region PMC
        [DllImport(FOCAS_DLL, EntryPoint = "pmc_rdpmcrng")]
        public static extern short pmc_rdpmcrng(ushort FlibHndl, short adr_type, short data_type, ushort s_number, ushort e_number, ushort length, [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPMC0 buf);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_rdpmcrng")]
        public static extern short pmc_rdpmcrng(ushort FlibHndl, short adr_type, short data_type, ushort s_number, ushort e_number, ushort length, [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPMC1 buf);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_rdpmcrng")]
        public static extern short pmc_rdpmcrng(ushort FlibHndl, short adr_type, short data_type, ushort s_number, ushort e_number, ushort length, [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPMC2 buf);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_wrpmcrng")]
        public static extern short pmc_wrpmcrng(ushort FlibHndl, ushort length, [In, MarshalAs(UnmanagedType.LPStruct)] IODBPMC0 buf);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_wrpmcrng")]
        public static extern short pmc_wrpmcrng(ushort FlibHndl, ushort length, [In, MarshalAs(UnmanagedType.LPStruct)] IODBPMC1 buf);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_wrpmcrng")]
        public static extern short pmc_wrpmcrng(ushort FlibHndl, ushort length, [In, MarshalAs(UnmanagedType.LPStruct)] IODBPMC2 buf);
        #endregion

        #region Program folders
        /// <summary>The executed program (ObnotecUtilities.GetCurrentSelectedProgram).</summary>
        public static class Program
        {
            /// <summary>Full path name of the program being executed.</summary>
            [DllImport(FOCAS_DLL, EntryPoint = "cnc_exeprgname2", CharSet = CharSet.Ansi)]
            public static extern short cnc_exeprgname(ushort FlibHndl, StringBuilder path_name);
        }

        /// <summary>Program folder entries (ObnotecUtilities.GetCurrentSelectedProgram).</summary>
        public static class Directory
        {
            /// <summary>Reads folder entries from the requested one on (cnc_rdpdf_alldir).</summary>
            [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpdf_alldir")]
            public static extern short cnc_pdf_dir(ushort FlibHndl, ref short num, [In, MarshalAs(UnmanagedType.LPStruct)] Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper.IDBPDFADIR a, [Out, MarshalAs(UnmanagedType.LPStruct)] Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper.ODBPDFADIR b);
        }
        #endregion
    }
}
