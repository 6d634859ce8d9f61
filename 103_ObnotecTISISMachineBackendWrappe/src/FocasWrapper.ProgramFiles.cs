using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    /// <summary>
    ///     FOCAS structures and functions of the program data folders (pdf), the program transfer and
    ///     the execution pointer, as the program and macro transfer of the machine backend (088) calls
    ///     them. Layouts and entry points follow FANUC's FOCAS2 reference; the PTO transfer and the
    ///     folder refresh are entry points of the same library under the names the callers use.
    /// </summary>
    public partial class FocasWrapper
    {
        #region Structures
        /// <summary>Sequence number being executed (cnc_rdseqnum).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSEQ
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public short[] dummy = new short[2];
            public int data;
        }

        /// <summary>Program number and block number of an execution pointer (cnc_rdexecpt).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class PRGPNT
        {
            public int prog_no;
            public int blk_no;
        }

        /// <summary>Number of folders and files in a folder (cnc_rdpdf_subdirn).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPDFNFIL
        {
            public short dir_num;
            public short file_num;
        }

        /// <summary>Request of one folder entry (cnc_rdpdf_alldir).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
        public class IDBPDFADIR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 212)]
            public string path = string.Empty;
            public short req_num;
            public short size_kind;
            public short type;
            public short dummy;
        }

        /// <summary>One folder entry: kind, date, size, attributes, name and comment (cnc_rdpdf_alldir).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
        public class ODBPDFADIR
        {
            public short data_kind;
            public short year;
            public short mon;
            public short day;
            public short hour;
            public short min;
            public short sec;
            public short dummy;
            public int dummy2;
            public int size;
            public uint attr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
            public string d_f = string.Empty;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 52)]
            public string comment = string.Empty;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string o_time = string.Empty;
        }
        #endregion

        #region Program transfer
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_download4", CharSet = CharSet.Ansi)]
        public static extern short cnc_download4(ushort FlibHndl, ref int length, string data);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_upstart4", CharSet = CharSet.Ansi)]
        public static extern short cnc_upstart4(ushort FlibHndl, short type, string name);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_upload4", CharSet = CharSet.Ansi)]
        public static extern short cnc_upload4(ushort FlibHndl, ref int length, [Out] byte[] data);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_upend4")]
        public static extern short cnc_upend4(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "pto_open")]
        public static extern short pto_open(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "pto_dwnstart")]
        public static extern short pto_dwnstart(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "pto_download", CharSet = CharSet.Ansi)]
        public static extern short pto_download(ushort FlibHndl, ref int length, string data);

        [DllImport(FOCAS_DLL, EntryPoint = "pto_dwnend")]
        public static extern short pto_dwnend(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "pto_activate")]
        public static extern short pto_activate(ushort FlibHndl, short mode);
        #endregion

        #region Program data folders
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_slctmain", CharSet = CharSet.Ansi)]
        public static extern short cnc_pdf_slctmain(ushort FlibHndl, string name);

        [DllImport(FOCAS_DLL, EntryPoint = "pdf_refresh")]
        public static extern short pdf_refresh(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpdf_subdirn", CharSet = CharSet.Ansi)]
        public static extern short cnc_rdpdf_subdirn(ushort FlibHndl, string path, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPDFNFIL a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpdf_alldir")]
        public static extern short cnc_rdpdf_alldir(ushort FlibHndl, ref short num, [In, MarshalAs(UnmanagedType.LPStruct)] IDBPDFADIR a, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPDFADIR b);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_del", CharSet = CharSet.Ansi)]
        public static extern short cnc_pdf_del(ushort FlibHndl, string path);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_add", CharSet = CharSet.Ansi)]
        public static extern short cnc_pdf_add(ushort FlibHndl, string path);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_rename", CharSet = CharSet.Ansi)]
        public static extern short cnc_pdf_rename(ushort FlibHndl, string path, string name);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrpdf_curdir", CharSet = CharSet.Ansi)]
        public static extern short cnc_wrpdf_curdir(ushort FlibHndl, short type, string dir);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrpdf_line", CharSet = CharSet.Ansi)]
        public static extern short cnc_wrpdf_line(ushort FlibHndl, string path, uint line_no, string data, uint len);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_delline", CharSet = CharSet.Ansi)]
        public static extern short cnc_pdf_delline(ushort FlibHndl, string path, uint line_no, uint line_num);
        #endregion

        #region Execution pointer
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdseqnum")]
        public static extern short cnc_rdseqnum(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBSEQ a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdactpt")]
        public static extern short cnc_rdactpt(ushort FlibHndl, out int prog_no, out int blk_no);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdexecpt")]
        public static extern short cnc_rdexecpt(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] PRGPNT pact, [Out, MarshalAs(UnmanagedType.LPStruct)] PRGPNT pnext);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_rdactpt")]
        public static extern short cnc_pdf_rdactpt(ushort FlibHndl, [Out] byte[] pdf_name, out int blk_num);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wractpt")]
        public static extern short cnc_wractpt(ushort FlibHndl, int prog_no, short type, ref int data);
        #endregion
    }
}
