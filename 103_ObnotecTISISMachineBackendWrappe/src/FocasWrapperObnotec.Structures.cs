/*
 * Declares managed classes whose memory layout is fixed for interop with a native library, all
 * nested in the partial wrapper class. There are two layout styles. Sequential classes with Pack =
 * 4 start with a header of two shorts, followed by a payload class whose only field is an inline
 * fixed-length array at offset 0; a property on the outer class reads and writes that payload
 * array. Explicit classes place every field at a byte offset given in its FieldOffset attribute,
 * so declaration order and field type play no part in placement. Fixed-size arrays use ByValArray
 * with SizeConst, so the marshaler copies that many elements in place instead of a pointer, and
 * each array initializer allocates exactly that count.
 */
using System.Runtime.InteropServices;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    public partial class FocasWrapperObnotec
    {
        /// <summary>
        /// Sequential with Pack = 4 keeps the fields in declaration order and caps alignment
        /// padding at four bytes, so info_no, prev_no and next_no land at offsets 0, 2 and 4, with
        /// the nested record after them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBDIAGIF
        {
            public ushort info_no;
            public short prev_no;
            public short next_no;
            /// <summary>
            /// The initializer means a new instance already carries a nested record instead of
            /// null.
            /// </summary>
            public ODBDIAGIF1 info = new ODBDIAGIF1();
        }

        /// <summary>
        /// The two header shorts fill bytes 0 to 3, so the payload begins at offset 4; with a
        /// 48-byte array the data spans 52 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPSD_BOOL
        {
            public short datano;
            public short type;
            /// <summary>
            /// The payload is its own explicit-layout class, so the array sits at offset 0 of the
            /// block that follows the header. The sibling classes below reuse this shape with a
            /// different element type.
            /// </summary>
            public IODBPSD_U Payload = new IODBPSD_U();
            /// <summary>
            /// The getter hands back the payload's array itself. The setter replaces the array
            /// reference, so a replacement must still hold the 48 elements the layout declares,
            /// because ByValArray marshals a fixed element count inline.
            /// </summary>
            public byte[] cdatas
            {
                get { return Payload.cdatas; }
                set { Payload.cdatas = value; }
            }

            /// <summary>
            /// Explicit layout with one field at offset 0: the 48 elements are copied as raw bytes
            /// into the record, not passed as a pointer.
            /// </summary>
            [StructLayout(LayoutKind.Explicit)]
            public class IODBPSD_U
            {
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                public byte[] cdatas = new byte[48];
            }
        }

        /// <summary>
        /// Byte for byte this matches IODBPSD_BOOL: same header, same 48-byte payload, same element
        /// type. Only the class name differs, so choosing between the two makes no marshaling
        /// difference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPSD_BYTE
        {
            public short datano;
            public short type;
            public IODBPSD_U Payload = new IODBPSD_U();
            public byte[] cdatas
            {
                get { return Payload.cdatas; }
                set { Payload.cdatas = value; }
            }

            [StructLayout(LayoutKind.Explicit)]
            public class IODBPSD_U
            {
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                public byte[] cdatas = new byte[48];
            }
        }

        /// <summary>
        /// This has the same 48-byte payload read as signed bytes, so a stored 0xFF comes back as
        /// -1 here and as 255 through the byte variants.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPSD_SBYTE
        {
            public short datano;
            public short type;
            public IODBPSD_U Payload = new IODBPSD_U();
            public sbyte[] cdatas
            {
                get { return Payload.cdatas; }
                set { Payload.cdatas = value; }
            }

            [StructLayout(LayoutKind.Explicit)]
            public class IODBPSD_U
            {
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                public sbyte[] cdatas = new sbyte[48];
            }
        }

        /// <summary>
        /// SizeConst counts elements, not bytes. 48 shorts make a 96-byte payload at offset 4, so
        /// the record spans 100 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPSD_SHORT
        {
            public short datano;
            public short type;
            public IODBPSD_U Payload = new IODBPSD_U();
            public short[] idatas
            {
                get { return Payload.idatas; }
                set { Payload.idatas = value; }
            }

            [StructLayout(LayoutKind.Explicit)]
            public class IODBPSD_U
            {
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                public short[] idatas = new short[48];
            }
        }

        /// <summary>
        /// 48 ints give a 192-byte payload after the 4-byte header, 196 bytes in all. The int
        /// array's 4-byte alignment fits the offset 4 that Pack = 4 allows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPSD_INT
        {
            public short datano;
            public short type;
            public IODBPSD_U Payload = new IODBPSD_U();
            public int[] ldatas
            {
                get { return Payload.ldatas; }
                set { Payload.ldatas = value; }
            }

            [StructLayout(LayoutKind.Explicit)]
            public class IODBPSD_U
            {
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                public int[] ldatas = new int[48];
            }
        }

        /// <summary>
        /// This has the same two-short header, followed by a REALPRMS record from FocasWrapper.
        /// That record's own layout decides the rest of the size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPSD_REAL
        {
            public short datano;
            public short type;
            /// <summary>
            /// The initializer keeps rdatas non-null on a new instance.
            /// </summary>
            public FocasWrapper.REALPRMS rdatas = new FocasWrapper.REALPRMS();
        }

        /// <summary>
        /// The header and 48-byte payload match IODBPSD_BYTE. Unlike the IODBPSD classes, Payload
        /// has no initializer here, so it is null on a new instance until a payload object is
        /// assigned.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBDGN_BYTE
        {
            public short datano;
            public short type;
            /// <summary>
            /// Until this is set, the cdatas property below has no array to reach.
            /// </summary>
            public ODBDGN_U Payload ;
            public byte[] cdatas
            {
                get { return Payload.cdatas; }
                set { Payload.cdatas = value; }
            }

            [StructLayout(LayoutKind.Explicit)]
            public class ODBDGN_U
            {
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                public byte[] cdatas = new byte[48];
            }
        }

        /// <summary>
        /// 48 shorts make 96 payload bytes after the 4-byte header. As in ODBDGN_BYTE, Payload
        /// starts out null.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBDGN_SHORT
        {
            public short datano;
            public short type;
            public ODBDGN_U Payload ;
            public short[] idatas
            {
                get { return Payload.idatas; }
                set { Payload.idatas = value; }
            }

            [StructLayout(LayoutKind.Explicit)]
            public class ODBDGN_U
            {
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                public short[] idatas = new short[48];
            }
        }

        /// <summary>
        /// 48 ints make 192 payload bytes after the header, and Payload again starts out null.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBDGN_INT
        {
            public short datano;
            public short type;
            public ODBDGN_U Payload ;
            public int[] ldatas
            {
                get { return Payload.ldatas; }
                set { Payload.ldatas = value; }
            }

            [StructLayout(LayoutKind.Explicit)]
            public class ODBDGN_U
            {
                [FieldOffset(0)]
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
                public int[] ldatas = new int[48];
            }
        }

        /// <summary>
        /// This pairs the two-short header with a REALDGNS record from FocasWrapper. The
        /// initializer keeps rdatas non-null.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBDGN_REAL
        {
            public short datano;
            public short type;
            public FocasWrapper.REALDGNS rdatas = new FocasWrapper.REALDGNS();
        }

        /// <summary>
        /// The ints begin at offset 4, right after the two shorts, and 16 of them run to byte 68.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBACT_SPINDLE_SPEED
        {
            public short datano;
            public short type;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public int[] data = new int[16];		
        }

        /// <summary>
        /// dummy holds the first two bytes, so type sits at offset 2 and data at 4. The 48 ints add
        /// 192 bytes, for 196 in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBAXIS_POSITION
        {
            public short dummy;
            public short type;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public int[] data = new int[48];	
        }

        /// <summary>
        /// Each field sits at the offset in its FieldOffset attribute. The short fields from
        /// ov_time to master_indx_no run two bytes apart from 16 to 28, so the last occupies bytes
        /// 28 and 29.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTAXISTAT_MAIN
        {
            [FieldOffset(0)]
            public double l_value_e ;
            [FieldOffset(4)]
            public double pos_value_e ;
            [FieldOffset(8)]
            public double l_value ;
            [FieldOffset(12)]
            public double time ;
            [FieldOffset(16)]
            public short ov_time ;
            [FieldOffset(18)]
            public short number ;
            [FieldOffset(20)]
            public short next_table ;
            [FieldOffset(22)]
            public short skip_table ;
            [FieldOffset(24)]
            public short skip_signal ;
            [FieldOffset(26)]
            public short table_kind ;
            [FieldOffset(28)]
            public short master_indx_no ;
        }

        /// <summary>
        /// The two int repeat counters sit at offsets 12 and 16. The six shorts follow two bytes
        /// apart from 20 to 30.
        /// </summary>
        [StructLayout( LayoutKind.Explicit )]
        public class ODBPTAXISTAT_SUB
        {
            [ FieldOffset( 0 )]
            public double l_value_e_sub ;
            [ FieldOffset( 4 )]
            public double pos_value_e_sub ;
            [ FieldOffset( 8 )]
            public double l_value_sub ;
            [ FieldOffset(12 )]
            public int repeat_e_sub ;
            [ FieldOffset(16 )]
            public int repeat_sub ;
            [ FieldOffset(20 )]
            public short number_sub ;
            [ FieldOffset(22 )]
            public short next_table_sub ;
            [ FieldOffset(24 )]
            public short skip_table_sub ;
            [ FieldOffset(26 )]
            public short skip_signal_sub ;
            [ FieldOffset(28 )]
            public short table_kind_sub ;
            [ FieldOffset(30 )]
            public short master_indx_no_sub ;
        }

        /// <summary>
        /// The three int speed fields srpm, sspm and smax take offsets 16, 20 and 24. The six
        /// shorts then run from 28 to 38.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTSPSTAT_MAIN
        {
            [FieldOffset(0)]
            public double l_value_e ;
            [FieldOffset(4)]
            public double pos_value_e ;
            [FieldOffset(8)]
            public double l_value ;
            [FieldOffset(12)]
            public double time ;
            [FieldOffset(16)]
            public int srpm ;
            [FieldOffset(20)]
            public int sspm ;
            [FieldOffset(24)]
            public int smax ;
            [FieldOffset(28)]
            public short ov_time ;
            [FieldOffset(30)]
            public short number ;
            [FieldOffset(32)]
            public short next_table ;
            [FieldOffset(34)]
            public short skip_table ;
            [FieldOffset(36)]
            public short skip_signal ;
            [FieldOffset(38)]
            public short sp_mode ;
        }

        /// <summary>
        /// This shares the repeat counters at 12 and 16 with ODBPTAXISTAT_SUB but stops after
        /// skip_signal_sub at offset 26. It has no table_kind_sub or master_indx_no_sub.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTSPSTAT_SUB
        {
            [FieldOffset(0)]
            public double l_value_e_sub ;
            [FieldOffset(4)]
            public double pos_value_e_sub ;
            [FieldOffset(8)]
            public double l_value_sub ;
            [ FieldOffset(12)]
            public int repeat_e_sub ;
            [ FieldOffset(16)]
            public int repeat_sub ;
            [ FieldOffset(20)]
            public short number_sub ;
            [ FieldOffset(22)]
            public short next_table_sub ;
            [ FieldOffset(24)]
            public short skip_table_sub ;
            [ FieldOffset(26)]
            public short skip_signal_sub ;
        }

        /// <summary>
        /// m_code holds three ints from offset 12, covering bytes 12 to 23. The shorts start at 28
        /// and step by two up to m_count at 42.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTAXFUNCSTAT_MAIN
        {
            [FieldOffset(0)]
            public double l_value_e ;
            [FieldOffset(4)]
            public double l_value ;
            [ FieldOffset(8)]
            public double time ;
            /// <summary>
            /// SizeConst = 3 means exactly three ints are copied, and the initializer allocates
            /// that count.
            /// </summary>
            [FieldOffset(12)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3 )]
            public int[] m_code = new int[ 3 ] ;
            [ FieldOffset(28)]
            public short ov_time ;
            [ FieldOffset(30)]
            public short number ;
            [ FieldOffset(32)]
            public short next_table ;
            [ FieldOffset(34)]
            public short skip_table ;
            [ FieldOffset(36)]
            public short skip_signal ;
            [ FieldOffset(38)]
            public short table_kind ;
            [ FieldOffset(40)]
            public short master_indx_no ;
            [ FieldOffset(42)]
            public short m_count ;
        }

        /// <summary>
        /// The fields jump from offset 4 to 12 for the int repeat counters. The six shorts then
        /// follow from 20 to 30.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTAXFUNCSTAT_SUB
        {
            [FieldOffset(0)]
            public double l_value_e_sub ;
            [FieldOffset(4)]
            public double l_value_sub ;
            [FieldOffset(12)]
            public int repeat_e_sub;
            [FieldOffset(16)]
            public int repeat_sub ;
            [FieldOffset(20)]
            public short number_sub ;
            [FieldOffset(22)]
            public short next_table_sub ;
            [FieldOffset(24)]
            public short skip_table_sub ;
            [FieldOffset(26)]
            public short skip_signal_sub ;
            [FieldOffset(28)]
            public short table_kind_sub ;
            [FieldOffset(30)]
            public short master_indx_no_sub ;
        }

        /// <summary>
        /// The offsets follow from the array sizes. 20 shorts at 0 take 40 bytes, so conv_status
        /// starts at 40. 20 ints take 80 bytes, so ofs_change starts at 120 and ends at byte 159.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTCNVINFO2
        {
            [FieldOffset(0)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public short[] executing = new short[20];
            [FieldOffset(40)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public int[] conv_status = new int[20];
            [FieldOffset(120)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public short[] ofs_change = new short[20];
        }

        /// <summary>
        /// The int comes first, then two single bytes at 4 and 5. dummy1 fills bytes 6 and 7, so
        /// the text block starts at 8.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTCOMMENT
        {
            [ FieldOffset( 0 )]
            public int t_code ;
            [ FieldOffset( 4 )]
            public byte comment_count ;
            [ FieldOffset( 5 )]
            public byte pto_mode ;
            [ FieldOffset( 6 )]
            public short dummy1 ;
            /// <summary>
            /// 64*5 gives 320 bytes copied inline, covering offsets 8 to 327.
            /// </summary>
            [FieldOffset(8)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64*5)]
            public byte[] executing = new byte[64*5];
        }

        /// <summary>
        /// year is a short at 0, and month through second are single bytes at 2 to 6. reserve1
        /// fills byte 7, which puts info1 at 8. path_num and the three reserve2 bytes make up bytes
        /// 12 to 15.
        /// </summary>
        [ StructLayout(LayoutKind.Explicit)]
        public class ODBPTHIS_GB
        {
            [ FieldOffset(0)]
            public short year ;
            [ FieldOffset(2)]
            public byte mon ;
            [ FieldOffset(3)]
            public byte day ;
            [ FieldOffset(4)]
            public byte hour ;
            [ FieldOffset(5)]
            public byte min ;
            [ FieldOffset(6)]
            public byte sec ;
            [ FieldOffset(7)]
            public byte reserve1 ;
            [ FieldOffset(8)]
            public int info1 ;
            [ FieldOffset(12)]
            public byte path_num ;
            /// <summary>
            /// The three bytes start right after path_num at 13 and end at 15.
            /// </summary>
            [ FieldOffset(13)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3 )]
            public byte [ ] reserve2 = new byte [3] ;
        }

        /// <summary>
        /// alarm_no is a short at 12, and the single-byte fields run from 14 to 19. reserve1 fills
        /// the last byte at 19.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTHIS_PT
        {
            [ FieldOffset(0)]
            public double time ;
            [ FieldOffset(4)]
            public short dist_err ;
            [ FieldOffset(6)]
            public short ov_time ;
            [ FieldOffset(8)]
            public int info1 ;
            [ FieldOffset(12)]
            public short alarm_no ;
            [ FieldOffset(14)]
            public byte alarm_type ;
            [ FieldOffset(15)]
            public byte alarm_axis ;
            [ FieldOffset(16)]
            public byte path_axis_num  ;
            [ FieldOffset(17)]
            public byte path_spdl_num ;
            [ FieldOffset(18)]
            public byte time_frac ;
            [ FieldOffset(19)]
            public byte reserve1 ;
        }



        /// <summary>
        /// The ints repeat_sub, repeat_e_sub and info1 sit at 32, 36 and 40, and the four shorts at
        /// 44 to 50. name takes four bytes at 52 to 55. The eight single-byte fields fill 56 to 63.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTHIS_AX
        {
            [ FieldOffset(0)]
            public double l_value ;
            [ FieldOffset(4)]
            public double l_value_e ;
            [ FieldOffset(8)]
            public double pos_value ;
            [ FieldOffset(12)]
            public double l_valpos_value_eue ;
            [ FieldOffset(16)]
            public double l_value_sub ;
            [ FieldOffset(20)]
            public double l_value_e_sub ;
            [ FieldOffset(24)]
            public double l_value_cycle ;
            [ FieldOffset(28)]
            public double l_value_e_cycle ;
            [FieldOffset(32)]
            public int repeat_sub ;
            [FieldOffset(36)]
            public int repeat_e_sub ;
            [FieldOffset(40)]
            public int info1 ;
            [FieldOffset(44)]
            public short number  ;
            [FieldOffset(46)]
            public short number_sub ;
            [FieldOffset(48)]
            public short number_cycle  ;
            [FieldOffset(50)]
            public short table_kind ;
            /// <summary>
            /// name is a fixed four-byte array copied inline, and the initializer sizes it to
            /// match.
            /// </summary>
            [ FieldOffset(52)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] name = new byte[4];
            [ FieldOffset(56)]
            public byte cs_spdl_idx_pt ;
            [ FieldOffset(57)]
            public byte cs_spdl_idx_rel ;
            [ FieldOffset(58)]
            public byte master_indx_no_pt ;
            [ FieldOffset(59)]
            public byte master_indx_no_rel ;
            [ FieldOffset(60)]
            public byte pos_frac ;
            [ FieldOffset(61)]
            public byte l_frac  ;
            [ FieldOffset(62)]
            public byte l_frac_cycle  ;
            [ FieldOffset(63)]
            public byte reserve1 ;
        }

        /// <summary>
        /// Seven ints step by four from 24 to 48, and three shorts follow at 52 to 56. sp_mode is a
        /// single byte at 58, so name spans 59 to 62 and ov_sp takes 63.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTHIS_SP
        {
            [ FieldOffset(0)]
            public double l_value ;
            [ FieldOffset(4)]
            public double l_value_e ;
            [ FieldOffset(8)]
            public double pos_value   ;
            [ FieldOffset(12)]
            public double pos_value_e   ;
            [ FieldOffset(16)]
            public double l_value_sub ;
            [ FieldOffset(20)]
            public double l_value_e_sub ;
            [ FieldOffset(24)]
            public int repeat_sub ;
            [ FieldOffset(28)]
            public int repeat_e_sub ;
            [ FieldOffset(32)]
            public int srpm ;
            [ FieldOffset(36)]
            public int rrpm ;
            [ FieldOffset(40)]
            public int sspm ;
            [ FieldOffset(44)]
            public int smax ;
            [ FieldOffset(48)]
            public int info1 ;
            [ FieldOffset(52)]
            public short number ;
            [ FieldOffset(54)]
            public short number_sub ;
            [ FieldOffset(56)]
            public short table_kind ;
            [ FieldOffset(58)]
            public byte sp_mode ;
            /// <summary>
            /// This array starts at an odd offset because sp_mode takes only one byte.
            /// </summary>
            [ FieldOffset(59)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] name = new byte[4];
            [ FieldOffset(63)]
            public byte ov_sp ;
            /// <summary>
            /// Five single bytes fill offsets 64 to 68, and reserve2 then covers 69 to 71.
            /// </summary>
            [ FieldOffset(64)]
            public byte reserve1 ;
            [ FieldOffset(65)]
            public byte cs_axis_idx_pt  ;
            [ FieldOffset(66)]
            public byte cs_axis_idx_rel  ;
            [ FieldOffset(67)]
            public byte pos_frac  ;
            [ FieldOffset(68)]
            public byte l_frac  ;
            [ FieldOffset(69)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3 )]
            public byte [ ] reserve2 = new byte [3] ;
        }

        /// <summary>
        /// m_code's three ints span 24 to 35, so info1 lands at 36. The shorts follow at 40, 42 and
        /// 44. The single bytes take 46 to 49, and reserve2 spans 50 to 55.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTHIS_AUX
        {
            [ FieldOffset(0)]
            public double l_value   ;
            [ FieldOffset(4)]
            public double l_value_e ;
            [ FieldOffset(8)]
            public double l_value_sub ;
            [ FieldOffset(12)]
            public double l_value_e_sub ;
            [ FieldOffset(16)]
            public int repeat_sub  ;
            [ FieldOffset(20)]
            public int repeat_e_sub ;
            [ FieldOffset(24)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3 )]
            public int [ ] m_code = new int [3] ;
            [ FieldOffset(36)]
            public int info1 ;
            [ FieldOffset(40)]
            public short  number ;
            [ FieldOffset(42)]
            public short  number_sub  ;
            [ FieldOffset(44)]
            public short  table_kind  ;
            [ FieldOffset(46)]
            public byte   m_count   ;
            [ FieldOffset(47)]
            public byte   master_indx_no_pt ;
            [ FieldOffset(48)]
            public byte   master_indx_no_rel ;
            [ FieldOffset(49)]
            public byte   l_frac  ;
            [ FieldOffset(50)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6 )]
            public byte [ ] reserve2 = new byte [6] ;
        }

        /// <summary>
        /// This is a four-byte record: two single bytes, then a short at offset 2.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPTHIS_LOG
        {
            [ FieldOffset(0)]
            public byte issub ;
            [ FieldOffset(1)]
            public byte kind ;
            [ FieldOffset(2)]
            public short number ;
        }

        /// <summary>
        /// Four 32-bit unsigned words sit back to back at 0, 4, 8 and 12, 16 bytes in all. Because
        /// they are uint, values at or above 2^31 read as large positive numbers, not negative
        /// ones.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public class ODBPCNC_ID
        {
            [FieldOffset(0)]
            public uint cncIdNumber1;
            [FieldOffset(4)]
            public uint cncIdNumber2;
            [FieldOffset(8)]
            public uint cncIdNumber3;
            [FieldOffset(12)]
            public uint cncIdNumber4;
        }
    }
}
