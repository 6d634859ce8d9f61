/*
 * Declares managed copies of fixed native record layouts that the wrapper's calls exchange with
 * unmanaged code. The records cover system and version details, restart data, operator signal
 * states, signal names, error codes, paged lists of parameter, setting and diagnosis numbers with
 * their counts, and a name-plus-size record. Each class uses sequential layout with 4-byte
 * packing, so the marshaller places fields in declaration order at computed offsets. Inline
 * buffers come from MarshalAs SizeConst, and runs of numbered fields stand in for fixed arrays.
 * Reordering, adding or resizing any field shifts every later offset and breaks the native
 * exchange.
 */
using System;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    public partial class FocasWrapper
    {
        // This class defines the ODBSYSC structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class SystemInfo
        {
            /// <summary>
            /// Each ByValArray is an inline buffer of exactly SizeConst elements. These two byte
            /// arrays take 16 bytes each, at offsets 0 and 16. The array fields have no initializer
            /// and are null until something assigns them.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] slot_no_p;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] slot_no_l;
            /// <summary>
            /// With 16 shorts each, mod_id spans offsets 32 to 63 and soft_id spans offsets 64 to
            /// 95.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public short[] mod_id;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public short[] soft_id;
            /// <summary>
            /// ByValTStr with SizeConst 5 is an inline buffer of five characters, one of them the
            /// terminator, so a string holds at most four visible characters. The default
            /// StructLayout character set is ANSI, one byte per character, so the sixteen series
            /// fields fill offsets 96 to 175.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series3;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series4;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series5;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series6;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series7;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series8;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series9;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series10;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series11;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series12;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series13;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series14;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series15;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_series16;
            /// <summary>
            /// The sixteen version strings follow the series strings directly and fill offsets 176
            /// to 255, with five bytes each.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version3;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version4;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version5;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version6;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version7;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version8;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version9;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version10;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version11;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version12;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version13;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version14;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version15;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string s_version16;
            /// <summary>
            /// These 16 bytes carry no data the code reads, but they must stay so that the fields
            /// after them keep their offsets starting at 272.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] dummy;
            /// <summary>
            /// The two shorts sit at offsets 272 and 274. No padding is needed because the
            /// preceding byte count, 272, is already even.
            /// </summary>
            public short MRomVersion;
            public short SRomVersion;
            /// <summary>
            /// Under the default ANSI character set, each char in these ByValArray buffers marshals
            /// as one byte. The six arrays take 8+6+6+8+6+6 = 40 bytes, covering offsets 276 to
            /// 315.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] svo_soft;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] pmc_soft;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] lad_soft;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] mcr_soft;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] spl1_soft;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] spl2_soft;
            /// <summary>
            /// A run of 43 shorts starts at offset 316 and ends at 402. Short is the widest member
            /// of this record, so no trailing padding is added and the record is 402 bytes.
            /// </summary>
            public short frmmin;
            public short drmmin;
            public short srmmin;
            public short pmcmin;
            public short crtmin;
            public short sv1min;
            public short sv3min;
            public short sicmin;
            public short posmin;
            public short drmmrc;
            public short drmarc;
            public short pmcmrc;
            public short dmaarc;
            public short iopt;
            public short hdiio;
            public short frmsub;
            public short drmsub;
            public short srmsub;
            public short sv5sub;
            public short sv7sub;
            public short sicsub;
            public short possub;
            public short hamsub;
            public short gm2gr1;
            public short crtgr2;
            public short gm1gr2;
            public short gm2gr2;
            public short cmmrb;
            public short sv5axs;
            public short sv7axs;
            public short sicaxs;
            public short posaxs;
            public short hanaxs;
            public short romr64;
            public short srmr64;
            public short dr1r64;
            public short dr2r64;
            public short iopio2;
            public short hdiio2;
            public short cmmrb2;
            public short romfap;
            public short srmfap;
            public short drmfap;

            /// <summary>
            /// Fills every series and version string so a fresh instance carries set values before
            /// it is marshalled. The byte, short and char arrays are left untouched here.
            /// </summary>
            public SystemInfo()
            {
                // new string(char, count) repeats one character count times. The first table entry
                // is cast to char and the second is the repeat count. A count of 0 gives an empty
                // string, and a negative count makes the constructor throw
                // ArgumentOutOfRangeException. A count above four is cut down by the 5-character
                // buffer when the string is marshalled to native memory.
                s_series1 = new string((char)Holders.ConstantTable.GetValue(540), Holders.ConstantTable.GetValue(544));
                s_series2 = new string((char)Holders.ConstantTable.GetValue(548), Holders.ConstantTable.GetValue(552));
                s_series3 = new string((char)Holders.ConstantTable.GetValue(556), Holders.ConstantTable.GetValue(560));
                s_series4 = new string((char)Holders.ConstantTable.GetValue(564), Holders.ConstantTable.GetValue(568));
                s_series5 = new string((char)Holders.ConstantTable.GetValue(572), Holders.ConstantTable.GetValue(576));
                s_series6 = new string((char)Holders.ConstantTable.GetValue(580), Holders.ConstantTable.GetValue(584));
                s_series7 = new string((char)Holders.ConstantTable.GetValue(588), Holders.ConstantTable.GetValue(592));
                s_series8 = new string((char)Holders.ConstantTable.GetValue(596), Holders.ConstantTable.GetValue(600));
                s_series9 = new string((char)Holders.ConstantTable.GetValue(604), Holders.ConstantTable.GetValue(608));
                s_series10 = new string((char)Holders.ConstantTable.GetValue(612), Holders.ConstantTable.GetValue(616));
                s_series11 = new string((char)Holders.ConstantTable.GetValue(620), Holders.ConstantTable.GetValue(624));
                s_series12 = new string((char)Holders.ConstantTable.GetValue(628), Holders.ConstantTable.GetValue(632));
                s_series13 = new string((char)Holders.ConstantTable.GetValue(636), Holders.ConstantTable.GetValue(640));
                s_series14 = new string((char)Holders.ConstantTable.GetValue(644), Holders.ConstantTable.GetValue(648));
                s_series15 = new string((char)Holders.ConstantTable.GetValue(652), Holders.ConstantTable.GetValue(656));
                s_series16 = new string((char)Holders.ConstantTable.GetValue(660), Holders.ConstantTable.GetValue(664));
                s_version1 = new string((char)Holders.ConstantTable.GetValue(668), Holders.ConstantTable.GetValue(672));
                s_version2 = new string((char)Holders.ConstantTable.GetValue(676), Holders.ConstantTable.GetValue(680));
                s_version3 = new string((char)Holders.ConstantTable.GetValue(684), Holders.ConstantTable.GetValue(688));
                s_version4 = new string((char)Holders.ConstantTable.GetValue(692), Holders.ConstantTable.GetValue(696));
                s_version5 = new string((char)Holders.ConstantTable.GetValue(700), Holders.ConstantTable.GetValue(704));
                s_version6 = new string((char)Holders.ConstantTable.GetValue(708), Holders.ConstantTable.GetValue(712));
                s_version7 = new string((char)Holders.ConstantTable.GetValue(716), Holders.ConstantTable.GetValue(720));
                s_version8 = new string((char)Holders.ConstantTable.GetValue(724), Holders.ConstantTable.GetValue(728));
                s_version9 = new string((char)Holders.ConstantTable.GetValue(732), Holders.ConstantTable.GetValue(736));
                s_version10 = new string((char)Holders.ConstantTable.GetValue(740), Holders.ConstantTable.GetValue(744));
                s_version11 = new string((char)Holders.ConstantTable.GetValue(748), Holders.ConstantTable.GetValue(752));
                s_version12 = new string((char)Holders.ConstantTable.GetValue(756), Holders.ConstantTable.GetValue(760));
                s_version13 = new string((char)Holders.ConstantTable.GetValue(764), Holders.ConstantTable.GetValue(768));
                s_version14 = new string((char)Holders.ConstantTable.GetValue(772), Holders.ConstantTable.GetValue(776));
                s_version15 = new string((char)Holders.ConstantTable.GetValue(780), Holders.ConstantTable.GetValue(784));
                s_version16 = new string((char)Holders.ConstantTable.GetValue(788), Holders.ConstantTable.GetValue(792));
            }
        }
        // This class defines the ODBPRS structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPRS
        {
            /// <summary>
            /// The two header shorts sit at offsets 0 and 2. The five data_info shorts follow at
            /// offsets 4 to 13.
            /// </summary>
            public short datano;
            public short type;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public short[] data_info;
            /// <summary>
            /// An int is 4-byte aligned under Pack 4, so two padding bytes follow data_info. This
            /// puts RestartBlockCount at offset 16 rather than 14.
            /// </summary>
            public int RestartBlockCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 35)]
            public int[] RestartMCodes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public int[] RestartTCodes;
            public int RestartSpindle;
            public int RestartBlock;
            /// <summary>
            /// dest and dist hold 48 ints each, 192 bytes apiece, at offsets 176 and 368. That
            /// brings the whole record to 560 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public int[] dest;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public int[] dist;
        }

        // This class defines the IODBSGNL structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class SignalStatus
        {
            /// <summary>
            /// The record is fifteen consecutive shorts, 30 bytes with no padding. Each field's
            /// offset is twice its position, counting from zero, so feed_hold sits at offset 28.
            /// </summary>
            public short datano;
            public short type;
            public short mode;
            public short HandleAxis;
            public short HandleMove;
            public short rpd_ovrd;
            public short jog_ovrd;
            public short feed_ovrd;
            public short spdl_ovrd;
            public short blck_del;
            public short SingleBlock;
            public short machn_lock;
            public short dry_run;
            public short MemoryProtect;
            public short feed_hold;
        }
        // This class defines the IODBGNRL structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class GeneralSignal
        {
            public short datano;
            public short type;
            /// <summary>
            /// A single byte follows the two shorts at offset 4. The record's widest member is a
            /// short, so one trailing pad byte rounds the size up to 6.
            /// </summary>
            public byte sgnal;
        }
        // This class defines the IODBRDNA structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class SignalNames
        {
            public short datano;
            public short type;
            /// <summary>
            /// Each name is a 9-character inline buffer, one character being the terminator, so a
            /// name holds at most eight characters. The eight names take 72 bytes from offset 4,
            /// ending at 76.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string sgnl1_name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string sgnl2_name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string sgnl3_name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string sgnl4_name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string sgnl5_name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string sgnl6_name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string sgnl7_name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string sgnl8_name;

            /// <summary>
            /// Pre-fills all eight names by the same pattern as SystemInfo: a character from one
            /// table entry, repeated the number of times given by the next entry.
            /// </summary>
            public SignalNames()
            {
                sgnl1_name = new string((char)Holders.ConstantTable.GetValue(796), Holders.ConstantTable.GetValue(800));
                sgnl2_name = new string((char)Holders.ConstantTable.GetValue(804), Holders.ConstantTable.GetValue(808));
                sgnl3_name = new string((char)Holders.ConstantTable.GetValue(812), Holders.ConstantTable.GetValue(816));
                sgnl4_name = new string((char)Holders.ConstantTable.GetValue(820), Holders.ConstantTable.GetValue(824));
                sgnl5_name = new string((char)Holders.ConstantTable.GetValue(828), Holders.ConstantTable.GetValue(832));
                sgnl6_name = new string((char)Holders.ConstantTable.GetValue(836), Holders.ConstantTable.GetValue(840));
                sgnl7_name = new string((char)Holders.ConstantTable.GetValue(844), Holders.ConstantTable.GetValue(848));
                sgnl8_name = new string((char)Holders.ConstantTable.GetValue(852), Holders.ConstantTable.GetValue(856));
            }
        }
        // This class defines the ODBERR structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBERR
        {
            /// <summary>
            /// The whole record is two shorts, 4 bytes, with err_no at offset 0 and err_dtno at
            /// offset 2.
            /// </summary>
            public short err_no;
            public short err_dtno;
        }
        // This class defines the ODBPARAIF_info structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPARAIF_info
        {
            public short ParameterNumber;
            public short prm_type;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPARAIF1
        {
            /// <summary>
            /// Fields of a class with sequential layout are laid out inline, so these ten fields
            /// form ten consecutive 4-byte records, 40 bytes in all. The initializers give every
            /// slot an object at construction.
            /// </summary>
            public ODBPARAIF_info info1 = new ODBPARAIF_info();
            public ODBPARAIF_info info2 = new ODBPARAIF_info();
            public ODBPARAIF_info info3 = new ODBPARAIF_info();
            public ODBPARAIF_info info4 = new ODBPARAIF_info();
            public ODBPARAIF_info info5 = new ODBPARAIF_info();
            public ODBPARAIF_info info6 = new ODBPARAIF_info();
            public ODBPARAIF_info info7 = new ODBPARAIF_info();
            public ODBPARAIF_info info8 = new ODBPARAIF_info();
            public ODBPARAIF_info info9 = new ODBPARAIF_info();
            public ODBPARAIF_info info10 = new ODBPARAIF_info();
        }
        // This class defines the ODBPARAIF structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPARAIF
        {
            /// <summary>
            /// The three header fields occupy 6 bytes. The embedded record aligns to 2, so the
            /// ten-entry block starts at offset 6 and the record totals 46 bytes.
            /// </summary>
            public ushort info_no;
            public short prev_no;
            public short next_no;
            /// <summary>
            /// The initializer creates the nested block, and through its own initializers all ten
            /// entries, before the object is first passed out.
            /// </summary>
            public ODBPARAIF1 info = new ODBPARAIF1();
        }
        // This class defines the ODBSETIF_info structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSETIF_info
        {
            public short set_no;
            public short set_type;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSETIF1
        {
            /// <summary>
            /// Same ten-slot pattern as the parameter list: each entry is two shorts, giving 40
            /// bytes laid out in field order from info1 to info10.
            /// </summary>
            public ODBSETIF_info info1 = new ODBSETIF_info();
            public ODBSETIF_info info2 = new ODBSETIF_info();
            public ODBSETIF_info info3 = new ODBSETIF_info();
            public ODBSETIF_info info4 = new ODBSETIF_info();
            public ODBSETIF_info info5 = new ODBSETIF_info();
            public ODBSETIF_info info6 = new ODBSETIF_info();
            public ODBSETIF_info info7 = new ODBSETIF_info();
            public ODBSETIF_info info8 = new ODBSETIF_info();
            public ODBSETIF_info info9 = new ODBSETIF_info();
            public ODBSETIF_info info10 = new ODBSETIF_info();
        }
        // This class defines the ODBSETIF structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSETIF
        {
            /// <summary>
            /// Mirrors the parameter page header: 6 header bytes followed by the 40-byte entry
            /// block, 46 bytes in total.
            /// </summary>
            public ushort info_no;
            public short prev_no;
            public short next_no;
            public ODBSETIF1 info = new ODBSETIF1();
        }
        // This class defines the ODBDIAGIF_info structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBDIAGIF_info
        {
            public short diag_no;
            public short diag_type;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class DiagnosisInfoSet
        {
            /// <summary>
            /// Ten inline two-short entries, 40 bytes. Entry k starts at offset 4×(k−1) within the
            /// block.
            /// </summary>
            public ODBDIAGIF_info info1 = new ODBDIAGIF_info();
            public ODBDIAGIF_info info2 = new ODBDIAGIF_info();
            public ODBDIAGIF_info info3 = new ODBDIAGIF_info();
            public ODBDIAGIF_info info4 = new ODBDIAGIF_info();
            public ODBDIAGIF_info info5 = new ODBDIAGIF_info();
            public ODBDIAGIF_info info6 = new ODBDIAGIF_info();
            public ODBDIAGIF_info info7 = new ODBDIAGIF_info();
            public ODBDIAGIF_info info8 = new ODBDIAGIF_info();
            public ODBDIAGIF_info info9 = new ODBDIAGIF_info();
            public ODBDIAGIF_info info10 = new ODBDIAGIF_info();
        }
        // This class defines the ODBDIAGIF structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class DiagnosisInfoPage
        {
            /// <summary>
            /// With the 6-byte header, the entry block starts at offset 6 of this page.
            /// </summary>
            public ushort info_no;
            public short prev_no;
            public short next_no;
            public DiagnosisInfoSet info = new DiagnosisInfoSet();
        }
        // This class defines the ODBPARANUM structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPARANUM
        {
            /// <summary>
            /// Three unsigned shorts, 6 bytes in total. Each value ranges from 0 to 65535, so
            /// numbers above 32767 read correctly here where a short would turn negative.
            /// </summary>
            public ushort para_min;
            public ushort para_max;
            public ushort total_no;
        }
        // This class defines the ODBSETNUM structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class SettingCount
        {
            /// <summary>
            /// Same three-ushort, 6-byte shape as the parameter count record.
            /// </summary>
            public ushort set_min;
            public ushort set_max;
            public ushort total_no;
        }
        // This class defines the ODBDIAGNUM structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBDIAGNUM
        {
            /// <summary>
            /// Same three-ushort, 6-byte shape again, here for diagnosis numbers.
            /// </summary>
            public ushort diag_min;
            public ushort diag_max;
            public ushort total_no;
        }
        // This class defines the ODBFINFO_info structure
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBFINFO_info
        {
            /// <summary>
            /// sysname is a 12-character inline buffer holding at most eleven characters plus the
            /// terminator. Those 12 bytes put fromsize on a 4-byte boundary at offset 12 with no
            /// padding, so the record is 16 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string sysname;
            public Int32 fromsize;

            public ODBFINFO_info()
            {
                // Pre-fills sysname from a pair of table entries, a character and a repeat count,
                // the same way as the other constructors. Any count above eleven is cut short by
                // the buffer when the string is marshalled.
                sysname = new string((char)Holders.ConstantTable.GetValue(860), Holders.ConstantTable.GetValue(864));
            }
        }
    }
}
