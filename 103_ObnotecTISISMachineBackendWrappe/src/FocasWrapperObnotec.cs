using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    public partial class FocasWrapperObnotec
    {
        /// <summary>
        /// This 64-bit library loads only into a 64-bit process, so the host must not run as 32-bit
        /// or prefer 32-bit, or every call below fails to load the DLL.
        /// </summary>
        public const string FOCAS_DLL = "FWLIB64.dll";

        // const definitions
        public const Int32 MAXIMUM_READ_PROGRAM_INFO = 1000;
        /// <summary>
        /// This one count sizes the byte, short and int data arrays alike, so raising it grows
        /// every PMC buffer and the matching marshalled sizes together.
        /// </summary>
        public const Int32 MAXIMUM_PMC_DATA_SIZE = 200;
        /// <summary>
        /// This is the upper bound on axes for which per-axis buffers are sized.
        /// </summary>
        public const Int16 MAXIMUM_AXIS = 48;
        /// <summary>
        /// This is the upper bound on spindles for which per-spindle buffers are sized.
        /// </summary>
        public const Int16 MAXIMUM_SPINDLE = 16;
        /// <summary>
        /// A value of -1 is used as a type argument meaning all types rather than one specific
        /// type.
        /// </summary>
        public const Int16 ALL_TYPE = -1;
        /// <summary>
        /// This is the number of position kinds kept per axis.
        /// </summary>
        public const Int32 MAX_POSITIONS = 4;
        /// <summary>
        /// This is the element count for macro data buffers.
        /// </summary>
        public const Int32 MAXIMUM_MACRO_DATA_SIZE = 5;
        /// <summary>
        /// This is the element count for tool offset data buffers.
        /// </summary>
        public const Int32 MAXIMUM_TOOL_OFFSETS_DATA_SIZE = 1;
        /// <summary>
        /// This is the upper bound on entries for parameter information reads.
        /// </summary>
        public const Int32 MAXIMUM_PARAMETER_INFO_SIZE = 1000;

        /// <summary>
        /// This is the upper bound on entries for diagnostic information reads.
        /// </summary>
        public const Int32 MAXIMUM_DIAGNOSTIC_INFO_SIZE = 1000;

        // structure definitions

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPARAIF2_info
        {
            /// <summary>
            /// The eight Int16 fields occupy 16 bytes in declaration order, and that order must be
            /// kept.
            /// </summary>
            public Int16 prm_no;
            public Int16 size;
            public Int16 array;
            public Int16 unit;
            public Int16 dim;
            public Int16 input;
            public Int16 display;
            public Int16 others;
        }

        /// <summary>
        /// Sequential layout keeps info1 to info10 in declaration order, so reordering, adding or
        /// removing fields shifts every later entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPARAIF2
        {
            /// <summary>
            /// Each entry is created up front so that none is null when the object is handed to
            /// native code.
            /// </summary>
            public ODBPARAIF2_info info1 = new ODBPARAIF2_info();
            public ODBPARAIF2_info info2 = new ODBPARAIF2_info();
            public ODBPARAIF2_info info3 = new ODBPARAIF2_info();
            public ODBPARAIF2_info info4 = new ODBPARAIF2_info();
            public ODBPARAIF2_info info5 = new ODBPARAIF2_info();
            public ODBPARAIF2_info info6 = new ODBPARAIF2_info();
            public ODBPARAIF2_info info7 = new ODBPARAIF2_info();
            public ODBPARAIF2_info info8 = new ODBPARAIF2_info();
            public ODBPARAIF2_info info9 = new ODBPARAIF2_info();
            public ODBPARAIF2_info info10 = new ODBPARAIF2_info();
        }

        /// <summary>
        /// The header fields sit at fixed offsets 0, 2, 4 and 6 and data starts at 8, so changing a
        /// field type or offset misplaces everything after it in the native buffer.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class IODBPMC_BYTE
        {
            [FieldOffset(0)]
            public Int16 type_a;
            [FieldOffset(2)]
            public Int16 type_d;
            [FieldOffset(4)]
            public Int16 datano_s;
            [FieldOffset(6)]
            public Int16 datano_e;
            /// <summary>
            /// The marshaller copies exactly MAXIMUM_PMC_DATA_SIZE bytes here, so the buffer is 8 +
            /// 200 = 208 bytes. Keep the array at that length rather than assigning a shorter one.
            /// </summary>
            [FieldOffset(8), MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXIMUM_PMC_DATA_SIZE)]
            public byte[] cdatas = new byte[MAXIMUM_PMC_DATA_SIZE];
        }

        [StructLayout(LayoutKind.Explicit)]
        public class IODBPMC_SHORT
        {
            [FieldOffset(0)]
            public Int16 type_a;
            [FieldOffset(2)]
            public Int16 type_d;
            [FieldOffset(4)]
            public Int16 datano_s;
            [FieldOffset(6)]
            public Int16 datano_e;
            /// <summary>
            /// With 2-byte elements the data area is 200 × 2 = 400 bytes, giving 408 bytes in all,
            /// so a range read into this class can hold at most 200 words.
            /// </summary>
            [FieldOffset(8), MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXIMUM_PMC_DATA_SIZE)]
            public Int16[] idatas = new Int16[MAXIMUM_PMC_DATA_SIZE];
        }

        [StructLayout(LayoutKind.Explicit)]
        public class IODBPMC_INT
        {
            [FieldOffset(0)]
            public Int16 type_a;
            [FieldOffset(2)]
            public Int16 type_d;
            [FieldOffset(4)]
            public Int16 datano_s;
            [FieldOffset(6)]
            public Int16 datano_e;
            /// <summary>
            /// With 4-byte elements the data area is 200 × 4 = 800 bytes, giving 808 bytes in all.
            /// </summary>
            [FieldOffset(8), MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXIMUM_PMC_DATA_SIZE)]
            public Int32[] ldatas = new Int32[MAXIMUM_PMC_DATA_SIZE];
        }

        /// <summary>
        /// Here the total is unsigned 16-bit, unlike the signed counts used elsewhere in this
        /// class.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rddiaginfo")]
        public static extern Int16 cnc_rddiaginfo(UInt16 FlibHndl, Int16 type, UInt16 total, [Out, MarshalAs(UnmanagedType.LPStruct)] ODBDIAGIF diag);
        
        /// <summary>
        /// The read count and the previous and next numbers are passed by reference, so the native
        /// call can replace them with the values it actually used.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdparainfo3")]
        public static extern Int16 cnc_rdparainfo3(
            UInt16 FlibHndl,
            Int16 _StartNumber,
            ref Int16 _ReadNumber,
            ref Int16 _PreviousParameterNumber,
            ref Int16 _NextParameterNumber,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPARAIF2 _ParamInfo);

        /// <summary>
        /// All three overloads bind the same entry point, and the class type picks the overload.
        /// The caller must pass the buffer whose element width matches the requested data type, or
        /// the native side writes past or short of the array.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "pmc_rdpmcrng")]
        public static extern Int16 pmc_rdpmcrng(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            ushort _C,
            ushort _D,
            ushort _E,
            [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPMC_BYTE _F
        );

        /// <summary>
        /// This is the same entry point as the byte variant and differs only in the 2-byte element
        /// buffer.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "pmc_rdpmcrng")]
        public static extern Int16 pmc_rdpmcrng(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            ushort _C,
            ushort _D,
            ushort _E,
            [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPMC_SHORT _F
        );

        /// <summary>
        /// This is the same entry point again, with the 4-byte element buffer.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "pmc_rdpmcrng")]
        public static extern Int16 pmc_rdpmcrng(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            ushort _C,
            ushort _D,
            ushort _E,
            [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPMC_INT _F
        );

        /// <summary>
        /// The write overloads mirror the reads. The buffer is only marshalled in, so nothing the
        /// CNC changes comes back into it.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "pmc_wrpmcrng")]
        public static extern Int16 pmc_wrpmcrng(
            UInt16 _FlibHndl,
            ushort _A,
            [In, MarshalAs(UnmanagedType.LPStruct)] IODBPMC_BYTE _B
        );

        /// <summary>
        /// Pass this overload the 2-byte element buffer.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "pmc_wrpmcrng")]
        public static extern Int16 pmc_wrpmcrng(
            UInt16 _FlibHndl,
            ushort _A,
            [In, MarshalAs(UnmanagedType.LPStruct)] IODBPMC_SHORT _B
        );

        /// <summary>
        /// Pass this overload the 4-byte element buffer.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "pmc_wrpmcrng")]
        public static extern Int16 pmc_wrpmcrng(
            UInt16 _FlibHndl,
            ushort _A,
            [In, MarshalAs(UnmanagedType.LPStruct)] IODBPMC_INT _B
        );


        // CNC param functions
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdparam")]
        public static extern Int16 cnc_rdparam(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_BOOL _D
        );

        /// <summary>
        /// Each cnc_rdparam overload shares one entry point and differs only in the result class,
        /// so choose the class that matches the parameter's stored type.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdparam")]
        public static extern Int16 cnc_rdparam(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_BYTE _D
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdparam")]
        public static extern Int16 cnc_rdparam(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_SBYTE _D
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdparam")]
        public static extern Int16 cnc_rdparam(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_SHORT _D
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdparam")]
        public static extern Int16 cnc_rdparam(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_INT _D
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdparam")]
        public static extern Int16 cnc_rdparam(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_REAL _D
        );

        /// <summary>
        /// The cnc_wrparam overloads are input-only, so the object passed in is not updated by the
        /// call.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrparam")]
        public static extern Int16 cnc_wrparam(
            UInt16 _FlibHndl,
            Int16 _A,
            [In, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_BOOL _B
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrparam")]
        public static extern Int16 cnc_wrparam(
            UInt16 _FlibHndl,
            Int16 _A,
            [In, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_BYTE _B
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrparam")]
        public static extern Int16 cnc_wrparam(
            UInt16 _FlibHndl,
            Int16 _A,
            [In, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_SBYTE _B
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrparam")]
        public static extern Int16 cnc_wrparam(
            UInt16 _FlibHndl,
            Int16 _A,
            [In, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_SHORT _B
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrparam")]
        public static extern Int16 cnc_wrparam(
            UInt16 _FlibHndl,
            Int16 _A,
            [In, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_INT _B
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrparam")]
        public static extern Int16 cnc_wrparam(
            UInt16 _FlibHndl,
            Int16 _A,
            [In, MarshalAs(UnmanagedType.LPStruct)] IODBPSD_REAL _B
        );

        /// <summary>
        /// The cnc_diagnoss overloads share one entry point, and the result class picks the data
        /// width in the same way as the parameter reads.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_diagnoss")]
        public static extern Int16 cnc_diagnoss(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBDGN_BYTE _D
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_diagnoss")]
        public static extern Int16 cnc_diagnoss(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBDGN_SHORT _D
        );

        [DllImport(FOCAS_DLL, EntryPoint = "cnc_diagnoss")]
        public static extern Int16 cnc_diagnoss(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBDGN_INT _D
        );
        
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_diagnoss")]
        public static extern Int16 cnc_diagnoss(
            UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            Int16 _C,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBDGN_REAL _D
        );

        // CNC_ACTS
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_acts2")]
        public static extern Int16 cnc_acts2(
            UInt16 _FlibHndl,
            Int16 _A,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBACT_SPINDLE_SPEED _B
        );

        // CNC_ABSOLUTE
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_absolute")]
        public static extern Int16 cnc_absolute2(UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBAXIS_POSITION _C
        );

        // CNC_MACHINE
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_machine")]
        public static extern Int16 cnc_machine(UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBAXIS_POSITION _C
        );

        // CNC_RELATIVE
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_relative")]
        public static extern Int16 cnc_relative2(UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBAXIS_POSITION _C
        );


        // CNC_DISTANCE
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_distance")]
        public static extern Int16 cnc_distance(UInt16 _FlibHndl,
            Int16 _A,
            Int16 _B,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBAXIS_POSITION _C
        );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Request">[O] Request of other PATH command</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished </returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_startptcnv")]
        public static extern Int16 cnc_startptcnv(UInt16 _FlibHndl, out Int16 _Request);

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Executing">[O] Conversion executing flag</param>
        /// <param name="_ConvStatus">[O] Conversion status</param>
        /// <param name="_OfsChange">[O] Modification status of configuration data</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished </returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptcnvinfo")]
        public static extern Int16 cnc_rdptcnvinfo(
            UInt16 _FlibHndl,
            out Int16 _Executing,
            out Int32 _ConvStatus,
            out Int16 _OfsChange
            );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_AlmNo">[O] Alarm number</param>
        /// <param name="_AlmMsg1">[O] First alarm MSG</param>
        /// <param name="_AlmMsg2">[O] Second alarm MSG</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished </returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptcnvalm")]
        public static extern Int16 cnc_rdptcnvalm(
            UInt16 _FlibHndl,
            out Int32 _AlmNo,
            [Out, MarshalAs(UnmanagedType.AsAny)] object /*char* */ _AlmMsg1,
            [Out, MarshalAs(UnmanagedType.AsAny)] object /* char* */  _AlmMsg2
            );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_DistAlmNo">[O] Exceeding-distance alarm number</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished </returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptexedistalm")]
        public static extern Int16 cnc_rdptexedistalm(
            UInt16 _FlibHndl,
            out Int32 _DistAlmNo
            );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Type">[I] Status type</param>
        /// <param name="_Axis">[I] Axis No.</param>
        /// <param name="_A">[O] Linear axis status</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptaxitablestatus")]
        public static extern Int16 cnc_rdptaxitablestatus(
            UInt16 _FlibHndl,
            Int16 _Type,
            Int16 _Axis,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTAXISTAT_MAIN _A
        );

        /// <summary>
        /// This overload shares the entry point with the one above and differs only in the result
        /// class, which the caller must match to the status type requested.
        /// </summary>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptaxitablestatus")]
        public static extern Int16 cnc_rdptaxitablestatus(
            UInt16 _FlibHndl,
            Int16 _Type,
            Int16 _Axis,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTAXISTAT_SUB _A
        );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Type">[I] status type</param>
        /// <param name="_Axis">[I] Axis No.</param>
        /// <param name="_A">[O] Rotary axis status</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptsptablestatus")]
        public static extern Int16 cnc_rdptsptablestatus(
            UInt16 _FlibHndl,
            Int16 _Type,
            Int16 _Axis,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTSPSTAT_MAIN _A
        );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Type">[I] status type</param>
        /// <param name="_Axis">[I] Axis No.</param>
        /// <param name="_A">[O] Rotary axis status</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptsptablestatus")]
        public static extern Int16 cnc_rdptsptablestatus(
            UInt16 _FlibHndl,
            Int16 _Type,
            Int16 _Axis,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTSPSTAT_SUB _A
        );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Type">[I] Status type</param>
        /// <param name="_A">[O] Axis function status</param>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptaxfunctablestatus")]
        public static extern Int16 cnc_rdptaxfunctablestatus(
            UInt16 _FlibHndl,
            Int16 _Type,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTAXFUNCSTAT_MAIN _A
        );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Type">[I] Status type</param>
        /// <param name="_A">[O] Axis function status</param>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptaxfunctablestatus")]
        public static extern Int16 cnc_rdptaxfunctablestatus(
            UInt16 _FlibHndl,
            Int16 _Type,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTAXFUNCSTAT_SUB _A
        );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_clrptdata")]
        public static extern Int16 cnc_clrptdata(
            UInt16 _FlibHndl
        );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_ptdwnstart")]
        public static extern Int16 cnc_ptdwnstart(
            UInt16 _FlibHndl
        );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Length">[IO] Data length</param>
        /// <param name="_A">[I] Tool post data</param>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_ptdownload")]
        public static extern Int16 cnc_ptdownload(
            UInt16 _FlibHndl,
            out Int32 _Length,
            [In, MarshalAs(UnmanagedType.AsAny)] object _A
            );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_ptdwnend")]
        public static extern Int16 cnc_ptdwnend(
            UInt16 _FlibHndl
        );


        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Backup">[I] Backup flag (0: No, 1: Yes)</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_ptlink")]
        public static extern Int16 cnc_ptlink(
            UInt16 _FlibHndl,
            Int16 _Backup
            );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_ptlink2")]
        public static extern Int16 cnc_ptlink2(
            UInt16 _FlibHndl
            );

        /// <summary>
        /// Tool post function
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Num">[I] Execution program number</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_slctptdata")]
        public static extern Int16 cnc_slctptdata(
            UInt16 _FlibHndl,
            Int16 _Num
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_Type">[O] Posting type</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_slctpttype")]
        public static extern Int16 cnc_slctpttype(
            UInt16 _FlibHndl,
            Int16 _Type
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_A">[O] Execution of conversion function</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptcnvinfo2")]
        public static extern Int16 cnc_rdptcnvinfo2(
            UInt16 _FlibHndl,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTCNVINFO2 _A
            );


        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_A">[O] Comment area</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptcomment")]
        public static extern Int16 cnc_rdptcomment(
            UInt16 _FlibHndl,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTCOMMENT _A
            );


        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_HistNum">[O] Num. of history data</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpthis_num")]
        public static extern Int16 cnc_rdpthis_num(
            UInt16 _FlibHndl,
            out Int32 _HistNum
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_HistIdx">[I] Index No. of history data</param>
        /// <param name="_A">[O] Common info.</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpthis_gb")]
        public static extern Int16 cnc_rdpthis_gb(
            UInt16 _FlibHndl,
            Int64 _HistIdx,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTHIS_GB _A
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_HistIdx">[I] Index No. of history data</param>
        /// <param name="_Path">[I] Path No.</param>
        /// <param name="_A">[O] Path common info.</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpthis_pt")]
        public static extern Int16 cnc_rdpthis_pt(
            UInt16 _FlibHndl,
            Int64 _HistIdx,
            Int64 _Path,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTHIS_GB _A
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_HistIdx">[I] Index No. of history data</param>
        /// <param name="_Path">[I] Path No.</param>
        /// <param name="_Axis">[I] Axis No.</param>
        /// <param name="_A">[O] Axis info</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpthis_ax")]
        public static extern Int16 cnc_rdpthis_ax(
            UInt16 _FlibHndl,
            Int64 _HistIdx,
            Int64 _Path,
            Int64 _Axis,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTHIS_AX _A
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_HistIdx">[I] Index No. of history data</param>
        /// <param name="_Path">[I] Path No.</param>
        /// <param name="spdl">[I] Spindle name</param>
        /// <param name="_A">[O] Rotary axis info.</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpthis_sp")]
        public static extern Int16 cnc_rdpthis_sp(
            UInt16 _FlibHndl,
            Int64 _HistIdx,
            Int64 _Path,
            Int64 spdl,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTHIS_AX _A
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_HistIdx">[I] Index No. of history data</param>
        /// <param name="_Path">[I] Path No.</param>
        /// <param name="_A">[O] Axis function info.</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpthis_aux")]
        public static extern Int16 cnc_rdpthis_aux(
            UInt16 _FlibHndl,
            Int64 _HistIdx,
            Int64 _Path,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTHIS_AUX _A
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_HistIdx">[I] Index No. of history data</param>
        /// <param name="_Type">[I] Log type</param>
        /// <param name="_Path">[I] Info. type</param>
        /// <param name="_Idx">[I] Start order of indicated</param>
        /// <param name="_Count">[IO] Num. of indicated</param>
        /// <param name="_A">[O] Associ. info.</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdpthis_log")]
        public static extern Int16 cnc_rdpthis_log(
            UInt16 _FlibHndl,
            Int64 _HistIdx,
            Int64 _Type,
            Int64 _Path,
            Int64 _Idx,
            out Int32 _Count,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPTHIS_LOG _A
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_StopTime">[O] Stop time[sec]</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptstoptime")]
        public static extern Int16 cnc_rdptstoptime(
            UInt16 _FlibHndl,
            out double _StopTime
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_StopTime">[I] Stop time[sec]</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_wrptstoptime")]
        public static extern Int16 cnc_wrptstoptime(
            UInt16 _FlibHndl,
            double _StopTime
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_CmdId">[I] Command ID</param>
        /// <param name="_CmdSize">[O] Size of command area[byte]</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdptcmdsize")]
        public static extern Int16 cnc_rdptcmdsize(
            UInt16 _FlibHndl,
            Int16 _CmdId,
            out Int32 _CmdSize
            );


        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_A">[O] CNC ID number</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdcncid")]
        public static extern Int16 cnc_rdcncid(
            UInt16 _FlibHndl,
            [Out, MarshalAs(UnmanagedType.LPStruct)] ODBPCNC_ID _A
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="_FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="_ProgName">[O] Program number</param>
        /// <param name="_BlockNo">[O] Sequence number</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_pdf_rdmainpt")]
        public static extern Int16 cnc_pdf_rdmainpt(
            UInt16 _FlibHndl,
            [Out, MarshalAs(UnmanagedType.AsAny)] object /* char* */  _ProgName,
            out Int32 _BlockNo
            );

        /// <summary>
        /// Tool post funciton
        /// </summary>
        /// <param name="FlibHndl">[I] Handle for FOCAS1 channel</param>
        /// <param name="readType">[I] Read type</param>
        /// <param name="count">[IO] Num. of directories to be read</param>
        /// <param name="kind">[I] Directory kind in main program</param>
        /// <param name="directory">[O] Directory info.</param>
        /// <returns>EW_OK (=0 : Execution has been normally finished)</returns>
        [DllImport(FOCAS_DLL, EntryPoint = "cnc_rdprogdir3")]
        public static extern Int16 cnc_rdprogdir3(
            UInt16 FlibHndl,
            Int16 readType,
            ref Int32 count,
            ref Int16 kind,
            [Out, MarshalAs(UnmanagedType.LPStruct)] PRGDIR3 directory
            );
    }
}
