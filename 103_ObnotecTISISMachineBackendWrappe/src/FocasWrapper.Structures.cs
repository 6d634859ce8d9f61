using System.Runtime.InteropServices;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    public partial class FocasWrapperObnotec
    {
        /// <summary>
        /// Ten diagnostic information entries t1 to t10 (read by name by the callers), 40 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBDIAGIF1
        {
            public ODBDIAGIF_info t1 = new ODBDIAGIF_info();
            public ODBDIAGIF_info t2 = new ODBDIAGIF_info();
            public ODBDIAGIF_info t3 = new ODBDIAGIF_info();
            public ODBDIAGIF_info t4 = new ODBDIAGIF_info();
            public ODBDIAGIF_info t5 = new ODBDIAGIF_info();
            public ODBDIAGIF_info t6 = new ODBDIAGIF_info();
            public ODBDIAGIF_info t7 = new ODBDIAGIF_info();
            public ODBDIAGIF_info t8 = new ODBDIAGIF_info();
            public ODBDIAGIF_info t9 = new ODBDIAGIF_info();
            public ODBDIAGIF_info t10 = new ODBDIAGIF_info();
        }
    }

    public partial class FocasWrapper
    {
        /// <summary>
        /// One real parameter value: scaled integer and its decimal count.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class REALPRM
        {
            public int prm_val;
            public int dec_val;
        }

        /// <summary>
        /// Real parameter values rdata1 to rdata8, 8 bytes each.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class REALPRMS
        {
            public REALPRM rdata1 = new REALPRM();
            public REALPRM rdata2 = new REALPRM();
            public REALPRM rdata3 = new REALPRM();
            public REALPRM rdata4 = new REALPRM();
            public REALPRM rdata5 = new REALPRM();
            public REALPRM rdata6 = new REALPRM();
            public REALPRM rdata7 = new REALPRM();
            public REALPRM rdata8 = new REALPRM();
        }

        /// <summary>
        /// One real diagnostic value: scaled integer and its decimal count.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class REALDGN
        {
            public int dgn_val;
            public int dec_val;
        }

        /// <summary>
        /// Real diagnostic values rdata1 to rdata8, 8 bytes each.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class REALDGNS
        {
            public REALDGN rdata1 = new REALDGN();
            public REALDGN rdata2 = new REALDGN();
            public REALDGN rdata3 = new REALDGN();
            public REALDGN rdata4 = new REALDGN();
            public REALDGN rdata5 = new REALDGN();
            public REALDGN rdata6 = new REALDGN();
            public REALDGN rdata7 = new REALDGN();
            public REALDGN rdata8 = new REALDGN();
        }
    }
}
