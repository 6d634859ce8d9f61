/*
 * Defines 4-byte-packed sequential layouts for a program directory entry and its dates, so they
 * can be marshaled to and from unmanaged memory. The entry holds number, length, page, a
 * fixed-size comment and modified and created DATE records, all prepared by its constructor.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    public partial class FocasWrapperObnotec
    {
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class DATE
        {
            public Int16 year;
            public Int16 month;
            public Int16 day;
            public Int16 hour;
            public Int16 minute;
            public Int16 dummy;

        }


        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class PRGDIR3_data
        {
            public Int32 number;                  /* program number */
            public Int32 length;                  /* program length */
            public Int32 page;
            /// <summary>
            /// The comment is marshaled as a fixed 52-character inline buffer, so the unmanaged
            /// layout depends on this size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 52)]
            public string comment;                /* comment */
            public DATE mdate;                    /* modified date */
            public DATE cdate;                    /* created date */

            public PRGDIR3_data()
            {
                // Starts the comment as NUL characters, so it is never null.
                comment = new string('\0', Macros.MAX_COMMENT_SIZE);
                // Both dates are created here, so neither field is null when the entry is
                // marshaled.
                mdate = new DATE();
                cdate = new DATE();
            }
        }
    }
}
