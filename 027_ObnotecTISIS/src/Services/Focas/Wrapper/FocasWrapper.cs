/*
 * Declares managed mirrors of native Focas data structures, plus the return codes that the wrapper
 * calls produce. Each struct and class here uses sequential layout with 4-byte packing, so field
 * order and types define the native memory layout. focas_ret values are compared with the Int16
 * results of wrapper calls, EW_OK (0) meaning success.
 */
using System;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS.Services.Focas.Wrapper
{
    public partial class FocasWrapper
    {

        #region Public enum focas_ret



        /// <summary>
        /// DSMNTINFO and ODBNODE are declared as classes, so unlike the structs below they are
        /// reference types and are passed by reference when used as call parameters.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
        public class DSMNTINFO
        {
            public ushort empty_cnt;
            public uint total_size;
            public ushort ReadPtr;
            public ushort WritePtr;
        };
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
        public class ODBNODE
        {
            public int  node_no;
            public int  io_base;
            public int  status;
            public int  cnc_type;
            /// <summary>
            /// node_name is marshalled as an inline buffer of 20 characters; the initialiser fills
            /// it with 20 spaces.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string node_name = new string(' ', 20);
        };

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
        public struct IDBUNSOLICMSG_msg
        {
            public short rdsize;      /* 読込みサイズ（配列個数） */
            public IntPtr data;        /* data部 */
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
        public struct IODBUNSOLIC_pmc
        {
            public short type;        /* データ種別 */
            public short rdaddr;      /* 開始番地 */
            public short rdno;        /* 番号 */
            public short rdsize;      /* 読込みサイズ */
            /// <summary>
            /// Unused private field that still occupies four bytes in the marshalled layout after
            /// the four shorts.
            /// </summary>
            private int dummy;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
        public struct TIMER_DATE
        {
            public short year;		/* 年（ex. 1994, 2000） */
            public short month;		/* 月（ex. 1 - 12） */
            public short date;		/* 日（ex. 1 - 31） */
        };

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
        public struct TIMER_TIME
        {
            public short hour;		/* 時（ex. 0 - 23） */
            public short minute;		/* 分（ex. 0 - 59） */
            public short second;		/* 秒（ex. 0 - 59） */
        };
        /// <summary>
        /// Several names share a value (EW_FUNC and EW_NOPMC are 1, EW_NUMBER and EW_RANGE 3,
        /// EW_ATTRIB and EW_TYPE 4, DNC_NORMAL and EW_BUSY -1). Converting a code back to a name
        /// with ToString may therefore give either name.
        /// </summary>
        public enum focas_ret
        {
	        EW_PROTOCOL	= -17,	/* cnc/pmc ( hssb ) */
	        EW_SOCKET	= -16,	/* cnc/pmc ( hssb ) */
	        EW_NODLL	= -15,	/* pmc     ( hssb ) */
	        EW_BUS		= -11,	/* cnc/pmc ( hssb ) */
	        EW_SYSTEM2	= -10,	/* cnc/pmc ( fast ethernet ) */
	        EW_HSSB		= -9,	/* cnc/pmc ( hssb ) */
	        EW_HANDLE	= -8,	/* cnc/pmc */
	        EW_VERSION	= -7,	/* cnc/pmc */
	        EW_UNEXP	= -6,	/* cnc/pmc */
	        EW_SYSTEM	= -5,	/* cnc/pmc */
	        EW_PARITY	= -4,	/* cnc/pmc */
	        EW_MMCSYS	= -3,	/* cnc/pmc */
	        EW_RESET	= -2,	/* cnc/pmc */
	        EW_BUSY		= -1,	/* cnc/pmc */
	        EW_OK		= 0,	/* cnc/pmc */
	        EW_FUNC		= 1,   	/* cnc/pmc/his */
	        EW_NOPMC	= 1,	/* pmc */
	        EW_LENGTH	= 2,	/* cnc/pmc/his */
	        EW_NUMBER	= 3,	/* cnc/pmc/his */
	        EW_RANGE	= 3,	/* pmc */
	        EW_ATTRIB	= 4,	/* cnc/pmc/his */
	        EW_TYPE		= 4,	/* pmc */
	        EW_DATA		= 5,	/* cnc/pmc/his */
	        EW_NOOPT	= 6,	/* cnc/pmc/his */
	        EW_PROT		= 7,	/* cnc/pmc/his */
	        EW_OVRFLOW	= 8,	/* cnc/pmc/his */
	        EW_PARAM	= 9,	/* cnc/pmc */
	        /// <summary>
	        /// TransfertISOCode answers this code by repeating the download call.
	        /// </summary>
	        EW_BUFFER	= 10,	/* cnc/pmc/his */
	        EW_PATH		= 11,	/* cnc/his */
	        EW_MODE		= 12,	/* cnc/his */
	        EW_REJECT	= 13,	/* cnc/his */
	        EW_DTSRVR   = 14,	/* cnc/pmc */
	        EW_ALARM    = 15,	/* cnc */
	        EW_STOP     = 16,	/* cnc */
            EW_PASSWD   = 17,	/* cnc/pmc/his */

            /// <summary>
            /// The DNC_ codes share this enum. The smallest, DNC_CANCEL = -0x8000 = -32768, equals
            /// Int16.MinValue, so every member fits the Int16 results it is compared with.
            /// </summary>
            DNC_NORMAL	 = -1,	/* Normal */
           /* == High Speed Rream Processing == */
	        DNC_CANCEL	 = -0x8000,	/* User Cancel Request */
	        DNC_OPENERR	 = -514,	/* Open Error */
	        DNC_NOFILE	 = -516,	/* File is not Found */
	        DNC_READERR	 = -517	    /* Read Error */
        }
        #endregion
    }
}
