/*
 * Declares a sequential-layout class with two 16-bit fields, laid out for native interop
 * marshaling.
 */
using Cnc.Focas;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    public partial class FocasWrapperObnotec
    {

        #region Structures를 읽기 위한 구조체 C# 형식으로 변경

        /// <summary>
        /// The fields keep their declared order; two shorts sit at offsets 0 and 2, so Pack = 4
        /// adds no padding and the size is 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
        public class ODBDIAGIF_info
        {
            public short diag_no;
            public short diag_type;
        };
        #endregion

    }


}
