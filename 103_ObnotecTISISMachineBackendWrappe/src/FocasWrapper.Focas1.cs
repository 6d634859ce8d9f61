using System.Runtime.InteropServices;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    public partial class FocasWrapper
    {
        /// <summary>
        ///     The standard FOCAS1 functions and structures used by the macro, G-code and feed rate readers.
        /// </summary>
        public class Focas1
        {
            public const short EW_OK = 0;

            /// <summary>
            ///     Macro read kinds checked by MacroDataAccess; the decimal kind is the one that goes on (EW_OK).
            /// </summary>
            public const short ODBM_DEC = 0;
            public const short ODBM_REAL = 1;

            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class IODBMR_data
            {
                public int mcr_val;
                public short dec_val;
            }

            /// <summary>
            ///     Macro variables data1 to data5 (MAXIMUM_MACRO_DATA_SIZE).
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class IODBMR1
            {

                public IODBMR_data data1 = new IODBMR_data();
                public IODBMR_data data2 = new IODBMR_data();
                public IODBMR_data data3 = new IODBMR_data();
                public IODBMR_data data4 = new IODBMR_data();
                public IODBMR_data data5 = new IODBMR_data();
            }

            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class IODBMR
            {
                public short datano_s;
                public short dummy;
                public short datano_e;
                public IODBMR1 data = new IODBMR1();
            }

            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class ODBGCD_data
            {
                public short group;
                public short flag;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
                public string code = "";
            }

            /// <summary>
            ///     Modal G codes gcd0 to gcd31, one per group.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class ODBGCD
            {
                public ODBGCD_data gcd0 = new ODBGCD_data();
                public ODBGCD_data gcd1 = new ODBGCD_data();
                public ODBGCD_data gcd2 = new ODBGCD_data();
                public ODBGCD_data gcd3 = new ODBGCD_data();
                public ODBGCD_data gcd4 = new ODBGCD_data();
                public ODBGCD_data gcd5 = new ODBGCD_data();
                public ODBGCD_data gcd6 = new ODBGCD_data();
                public ODBGCD_data gcd7 = new ODBGCD_data();
                public ODBGCD_data gcd8 = new ODBGCD_data();
                public ODBGCD_data gcd9 = new ODBGCD_data();
                public ODBGCD_data gcd10 = new ODBGCD_data();
                public ODBGCD_data gcd11 = new ODBGCD_data();
                public ODBGCD_data gcd12 = new ODBGCD_data();
                public ODBGCD_data gcd13 = new ODBGCD_data();
                public ODBGCD_data gcd14 = new ODBGCD_data();
                public ODBGCD_data gcd15 = new ODBGCD_data();
                public ODBGCD_data gcd16 = new ODBGCD_data();
                public ODBGCD_data gcd17 = new ODBGCD_data();
                public ODBGCD_data gcd18 = new ODBGCD_data();
                public ODBGCD_data gcd19 = new ODBGCD_data();
                public ODBGCD_data gcd20 = new ODBGCD_data();
                public ODBGCD_data gcd21 = new ODBGCD_data();
                public ODBGCD_data gcd22 = new ODBGCD_data();
                public ODBGCD_data gcd23 = new ODBGCD_data();
                public ODBGCD_data gcd24 = new ODBGCD_data();
                public ODBGCD_data gcd25 = new ODBGCD_data();
                public ODBGCD_data gcd26 = new ODBGCD_data();
                public ODBGCD_data gcd27 = new ODBGCD_data();
                public ODBGCD_data gcd28 = new ODBGCD_data();
                public ODBGCD_data gcd29 = new ODBGCD_data();
                public ODBGCD_data gcd30 = new ODBGCD_data();
                public ODBGCD_data gcd31 = new ODBGCD_data();
            }

            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class ODBACT
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
                public short[] dummy = new short[2];
                public int data;
            }

            [DllImport(FOCAS_DLL, EntryPoint = "cnc_acts")]
            public static extern short cnc_acts(ushort FlibHndl, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBACT a);

            [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdgcode")]
            public static extern short cnc_rdgcode(ushort FlibHndl, short type, short block, ref short num, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBGCD a);

            [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdmacror")]
            public static extern short cnc_rdmacror(ushort FlibHndl, short s_number, short e_number, short length, [Out, MarshalAs(UnmanagedType.LPStruct)] IODBMR a);

            [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrmacror")]
            public static extern short cnc_wrmacror(ushort FlibHndl, short length, [In, MarshalAs(UnmanagedType.LPStruct)] IODBMR a);

            [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdmacror2")]
            public static extern short cnc_rdmacror2(ushort FlibHndl, int s_number, ref uint num, ushort type, [Out] double[] data);

            [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrmacror2")]
            public static extern short cnc_wrmacror(ushort FlibHndl, int s_number, ref uint num, ushort type, [In] double[] data);
        }
    }
}
