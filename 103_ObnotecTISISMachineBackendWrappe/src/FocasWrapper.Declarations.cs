using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    /// <summary>
    ///     FOCAS return codes, constants, structures and functions that the callers of FocasWrapper use
    ///     (016, 027, 088). Each declaration follows the callers' argument types.
    /// </summary>
    public partial class FocasWrapper
    {
        #region Return codes and constants
        public const short EW_OK = (short)focas_ret.EW_OK;
        public const short EW_HSSB = (short)focas_ret.EW_HSSB;

        public enum focas_ret
        {
            EW_PROTOCOL = -17,
            EW_SOCKET = -16,
            EW_NODLL = -15,
            EW_BUS = -11,
            EW_SYSTEM2 = -10,
            EW_HSSB = -9,
            EW_HANDLE = -8,
            EW_VERSION = -7,
            EW_UNEXP = -6,
            EW_SYSTEM = -5,
            EW_PARITY = -4,
            EW_MMCSYS = -3,
            EW_RESET = -2,
            EW_BUSY = -1,
            EW_OK = 0,
            EW_FUNC = 1,
            EW_NOPMC = 1,
            EW_LENGTH = 2,
            EW_NUMBER = 3,
            EW_RANGE = 3,
            EW_ATTRIB = 4,
            EW_TYPE = 4,
            EW_DATA = 5,
            EW_NOOPT = 6,
            EW_PROT = 7,
            EW_OVRFLOW = 8,
            EW_PARAM = 9,
            EW_BUFFER = 10,
            EW_PATH = 11,
            EW_MODE = 12,
            EW_REJECT = 13,
            EW_DTSRVR = 14,
            EW_ALARM = 15,
            EW_STOP = 16,
            EW_PASSWD = 17
        }

        /// <summary>
        ///     Byte length of an ODBTOFS block (datano, type, data): the length argument of the tool offset calls.
        /// </summary>
        public const short GEO_D = 8;

        /// <summary>
        ///     Offset read kinds checked by ToolOffsetsAccess; the geometry kind is the one that goes on (EW_OK).
        /// </summary>
        public const short ODBTOFS_GEOMETRY = 0;
        public const short ODBTOFS_GEOMETRY_WEAR = 1;

        /// <summary>
        ///     PMC buffer layouts: PmcDataAccess goes on only with the int layout (0), and passes the byte
        ///     layout as the PMC data type of bit reads (0, byte).
        /// </summary>
        public enum OdbPmcType : short
        {
            IODBPMC_BYTE = 0,
            IODBPMC_SHORT = 1,
            IODBPMC_INT = 0
        }

        /// <summary>
        ///     PMC control data kinds of pmc_rdcntlgrp / pmc_rdcntldata.
        /// </summary>
        public enum EnumOdbPmcCtrl : short
        {
            Data_Table_Control = 0
        }

        /// <summary>
        ///     Byte size of one value of a PMC data table type (byte, word, long, bit).
        /// </summary>
        public static int OdbPmcCTypeTableToSize(Enum _TableType)
        {
            switch (Convert.ToInt32(_TableType))
            {
                case 1:
                    return 2;
                case 2:
                    return 4;
                default:
                    return 1;
            }
        }

        public static ODBTOFS getInstanceODBTOFS()
        {
            return new ODBTOFS();
        }
        #endregion

        #region Structures
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct TIMER_DATE
        {
            public short year;
            public short month;
            public short date;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct TIMER_TIME
        {
            public short hour;
            public short minute;
            public short second;
        }

        /// <summary>
        ///     Date (type 0) or time (type 1) of the CNC clock; date and time share the same bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class IODBTIMER
        {
            [FieldOffset(0)]
            public short type;
            [FieldOffset(2)]
            public short dummy;
            [FieldOffset(4)]
            public TIMER_DATE date;
            [FieldOffset(4)]
            public TIMER_TIME time;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSYS
        {
            public short addinfo;
            public short max_axis;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] cnc_type = new char[2];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] mt_type = new char[2];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] series = new char[4];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] version = new char[4];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] axes = new char[2];
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSYSEX
        {
            public short max_axis;
            public short max_spdl;
            public short max_path;
            public short max_mchn;
            public short ctrl_axis;
            public short ctrl_srvo;
            public short ctrl_spdl;
            public short ctrl_path;
            public short ctrl_mchn;
            public short addinfo;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSYSH_data
        {
            public uint id1;
            public uint id2;
            public short group_id;
            public short hard_id;
            public short hard_num;
            public short slot_no;
            public short id1_format;
            public short id2_format;
        }

        /// <summary>
        ///     Four hardware blocks, read four at a time.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSYSH
        {
            public ODBSYSH_data data1 = new ODBSYSH_data();
            public ODBSYSH_data data2 = new ODBSYSH_data();
            public ODBSYSH_data data3 = new ODBSYSH_data();
            public ODBSYSH_data data4 = new ODBSYSH_data();
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSYSS3_data
        {
            public short slot_no;
            public short module_id;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] soft_series = new char[4];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] soft_edition = new char[4];
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSYSS3
        {
            public ODBSYSS3_data p1 = new ODBSYSS3_data();
            public ODBSYSS3_data p2 = new ODBSYSS3_data();
            public ODBSYSS3_data p3 = new ODBSYSS3_data();
            public ODBSYSS3_data p4 = new ODBSYSS3_data();
        }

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

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBTOFS
        {
            public short datano;
            public short type;
            public int data;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBTLINF2
        {
            public short ofs_type;
            public short use_no;
            public short ofs_enable;
        }

        /// <summary>
        ///     Axis names, four characters each, for up to MAXIMUM_AXIS axes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBEXAXISNAME
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4 * MAXIMUM_AXIS)]
            public char[] axname = new char[4 * MAXIMUM_AXIS];
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBMDIP
        {
            public short mdiprog;
            public int mdipntr;
            public short crntprog;
            public int crntpntr;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class LOADELM
        {
            public int data;
            public short dec;
            public short unit;
            public byte name;
            public byte suff1;
            public byte suff2;
            public byte reserve;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBALMMSG2_data
        {
            public int alm_no;
            public short type;
            public short axis;
            public short dummy;
            public short msg_len;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string alm_msg = "";
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class OPMSG3_data
        {
            public short datano;
            public short type;
            public short char_num;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string data = "";
        }

        /// <summary>
        ///     One diagnostic or parameter value of any size (byte, short or int share the same bytes).
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBDGN_1
        {
            [FieldOffset(0)]
            public short datano;
            [FieldOffset(2)]
            public short type;
            [FieldOffset(4)]
            public byte cdata;
            [FieldOffset(4)]
            public short idata;
            [FieldOffset(4)]
            public int ldata;
        }

        [StructLayout(LayoutKind.Explicit)]
        public class IODBPSD_1
        {
            [FieldOffset(0)]
            public short datano;
            [FieldOffset(2)]
            public short type;
            [FieldOffset(4)]
            public byte cdata;
            [FieldOffset(4)]
            public short idata;
            [FieldOffset(4)]
            public int ldata;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPMCINF_info
        {
            public byte pmc_adr;
            public byte adr_attr;
            public ushort top_num;
            public ushort last_num;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPMCCNTL_info
        {
            public byte tbl_prm;
            public byte data_type;
            public ushort data_size;
            public ushort data_dsp;
            public short dummy;
        }

        /// <summary>
        ///     PMC address information: datano entries body0 to body63, read by name by the callers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPMCINF
        {
            public short datano;
            public ODBPMCINF1 info = new ODBPMCINF1();
        }

        /// <summary>
        ///     PMC data table control: groups datano_s to datano_e in body0 to body99, read by name by the callers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPMCCNTL
        {
            public short datano_s;
            public short dummy;
            public short datano_e;
            public IODBPMCCNTL1 info = new IODBPMCCNTL1();
        }
        #endregion

        #region Functions
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_allclibhndl")]
        public static extern short cnc_allclibhndl(out ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_allclibhndl2")]
        public static extern short cnc_allclibhndl2(int node, out ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_allclibhndl3", CharSet = CharSet.Ansi)]
        public static extern short cnc_allclibhndl3(string ipaddr, ushort port, int timeout, out ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_freelibhndl")]
        public static extern short cnc_freelibhndl(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_setpath")]
        public static extern short cnc_setpath(ushort FlibHndl, short path_no);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_setpath")]
        public static extern short set_path(ushort FlibHndl, short path_no);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_getpath")]
        public static extern short cnc_getpath(ushort FlibHndl, out short path_no, out short maxpath_no);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_getpath")]
        public static extern short cnc_rdpath(ushort FlibHndl, out short path_no, out short maxpath_no);

        [DllImport(FOCAS_DLL, EntryPoint = "pmc_setpmccnf")]
        public static extern short pmc_setpmccnf(ushort FlibHndl, short pmc_no);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_sysinfo")]
        public static extern short cnc_sysinfo(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBSYS a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_sysinfo_ex")]
        public static extern short cnc_sysinfo_ex(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBSYSEX a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_sysinfo_s3")]
        public static extern short cnc_sysinfo_s3(ushort FlibHndl, short length, ref short data, ref short type, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBSYSS3 a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdsyshard")]
        public static extern short cnc_rdparam(ushort FlibHndl, short top_slot, ref short num, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBSYSH a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdsram")]
        public static extern short cnc_rdparam(ushort FlibHndl, short number, [Out] byte[] data, ref int size);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrsram")]
        public static extern short cnc_wrparam(ushort FlibHndl, short number, [In] byte[] data, ref int size);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_getexaxisname")]
        public static extern short cnc_getexaxisname(ushort FlibHndl, short kind, ref short num, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBEXAXISNAME a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_getpartpathinf")]
        public static extern short cnc_getpartpathinf(ushort FlibHndl, out short num);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_getfigure")]
        public static extern short cnc_getfigure(ushort FlibHndl, short type, out short num, [Out] short[] inprec, [Out] short[] outprec);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdtlinfo")]
        public static extern short cnc_rdtlinfo(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBTLINF2 a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdtimer")]
        public static extern short cnc_rdtimer(ushort FlibHndl, [In, Out, MarshalAs(UnmanagedType.LPStruct)] IODBTIMER a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrtimer")]
        public static extern short cnc_wrtimer(ushort FlibHndl, [In, MarshalAs(UnmanagedType.LPStruct)] IODBTIMER a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_statinfo")]
        public static extern short cnc_statinfo(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBST a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_diagnoss")]
        public static extern short cnc_diagnoss(ushort FlibHndl, short number, short axis, short length, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBDGN_1 a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rddiagnum")]
        public static extern short ReadDiagnosticTypeNumber(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBDIAGNUM a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdparam")]
        public static extern short cnc_rdopmsg2(ushort FlibHndl, short number, short axis, short length, [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_1 a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrparam")]
        public static extern short cnc_wropenmsg(ushort FlibHndl, short length, [In, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_1 a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdtofs")]
        public static extern short cnc_exetofs(ushort FlibHndl, short number, short type, short length, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBTOFS a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrtofs")]
        public static extern short cnc_wrtofs(ushort FlibHndl, short number, short type, short length, int data);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdtofsinfo")]
        public static extern short cnc_rdtofsinfo(ushort FlibHndl, ref short axis, ref short type);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdalmmsg2")]
        public static extern short cnc_rdalmmsg2(ushort FlibHndl, short type, ref short num, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBALMMSG2 a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdopmsg3")]
        public static extern short cnc_rdopmsg3(ushort FlibHndl, short type, ref short length, [Out, MarshalAs(UnmanagedType.LPStruct)] OPMSG3 a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdsvmeter")]
        public static extern short cnc_rdsvmeter(ushort FlibHndl, ref short num, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBSVLOAD a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_dwnstart4", CharSet = CharSet.Ansi)]
        public static extern short cnc_dwnstart4(ushort FlibHndl, short type, string folder);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_download4", CharSet = CharSet.Ansi)]
        public static extern short cnc_download4(ushort FlibHndl, ref int length, StringBuilder data);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_dwnend4")]
        public static extern short cnc_dwnend4(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_upload4", CharSet = CharSet.Ansi)]
        public static extern short cnc_upload(ushort FlibHndl, ref int length, StringBuilder data);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_upend4")]
        public static extern short cnc_upend(ushort FlibHndl);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_getdtailerr")]
        public static extern short cnc_getdtailerr(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBERR a);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_rdmain", CharSet = CharSet.Ansi)]
        public static extern short cnc_pdf_rdmain(ushort FlibHndl, StringBuilder prog_name);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_slctmain", CharSet = CharSet.Ansi)]
        public static extern short cnc_select_program(ushort FlibHndl, string prog_name);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdprogdir3")]
        public static extern short pdf_p_dir3(ushort FlibHndl, short type, ref int top_prog, ref short num_prog, [Out, MarshalAs(UnmanagedType.LPStruct)] PRGDIR3 buf);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrmdiprog", CharSet = CharSet.Ansi)]
        public static extern short cnc_wrmdiprog(ushort FlibHndl, short length, char[] data);

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdmdipntr")]
        public static extern short cnc_rdmdipntr(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBMDIP a);

        [DllImport(FOCAS_DLL, EntryPoint = "SetMdiTransferState")]
        public static extern short SetMdiTransferState(ushort FlibHndl, int state);

        [DllImport(FOCAS_DLL, EntryPoint = "ReadMdiStatus")]
        public static extern short ReadMdiStatus(ushort FlibHndl, ref ushort status);

        [DllImport(FOCAS_DLL, EntryPoint = "ReadMdiProgramBuffer", CharSet = CharSet.Ansi)]
        public static extern short ReadMdiProgramBuffer(ushort FlibHndl, int type, uint top, [Out] char[] data, ref uint area, ref uint size);
        #endregion
    }
}
