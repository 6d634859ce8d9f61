using System.Runtime.InteropServices;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    public partial class FocasWrapper
    {
        /// <summary>
        ///     Entries body0 to body63 of ODBPMCINF.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBPMCINF1
        {
            public ODBPMCINF_info body0 = new ODBPMCINF_info();
            public ODBPMCINF_info body1 = new ODBPMCINF_info();
            public ODBPMCINF_info body2 = new ODBPMCINF_info();
            public ODBPMCINF_info body3 = new ODBPMCINF_info();
            public ODBPMCINF_info body4 = new ODBPMCINF_info();
            public ODBPMCINF_info body5 = new ODBPMCINF_info();
            public ODBPMCINF_info body6 = new ODBPMCINF_info();
            public ODBPMCINF_info body7 = new ODBPMCINF_info();
            public ODBPMCINF_info body8 = new ODBPMCINF_info();
            public ODBPMCINF_info body9 = new ODBPMCINF_info();
            public ODBPMCINF_info body10 = new ODBPMCINF_info();
            public ODBPMCINF_info body11 = new ODBPMCINF_info();
            public ODBPMCINF_info body12 = new ODBPMCINF_info();
            public ODBPMCINF_info body13 = new ODBPMCINF_info();
            public ODBPMCINF_info body14 = new ODBPMCINF_info();
            public ODBPMCINF_info body15 = new ODBPMCINF_info();
            public ODBPMCINF_info body16 = new ODBPMCINF_info();
            public ODBPMCINF_info body17 = new ODBPMCINF_info();
            public ODBPMCINF_info body18 = new ODBPMCINF_info();
            public ODBPMCINF_info body19 = new ODBPMCINF_info();
            public ODBPMCINF_info body20 = new ODBPMCINF_info();
            public ODBPMCINF_info body21 = new ODBPMCINF_info();
            public ODBPMCINF_info body22 = new ODBPMCINF_info();
            public ODBPMCINF_info body23 = new ODBPMCINF_info();
            public ODBPMCINF_info body24 = new ODBPMCINF_info();
            public ODBPMCINF_info body25 = new ODBPMCINF_info();
            public ODBPMCINF_info body26 = new ODBPMCINF_info();
            public ODBPMCINF_info body27 = new ODBPMCINF_info();
            public ODBPMCINF_info body28 = new ODBPMCINF_info();
            public ODBPMCINF_info body29 = new ODBPMCINF_info();
            public ODBPMCINF_info body30 = new ODBPMCINF_info();
            public ODBPMCINF_info body31 = new ODBPMCINF_info();
            public ODBPMCINF_info body32 = new ODBPMCINF_info();
            public ODBPMCINF_info body33 = new ODBPMCINF_info();
            public ODBPMCINF_info body34 = new ODBPMCINF_info();
            public ODBPMCINF_info body35 = new ODBPMCINF_info();
            public ODBPMCINF_info body36 = new ODBPMCINF_info();
            public ODBPMCINF_info body37 = new ODBPMCINF_info();
            public ODBPMCINF_info body38 = new ODBPMCINF_info();
            public ODBPMCINF_info body39 = new ODBPMCINF_info();
            public ODBPMCINF_info body40 = new ODBPMCINF_info();
            public ODBPMCINF_info body41 = new ODBPMCINF_info();
            public ODBPMCINF_info body42 = new ODBPMCINF_info();
            public ODBPMCINF_info body43 = new ODBPMCINF_info();
            public ODBPMCINF_info body44 = new ODBPMCINF_info();
            public ODBPMCINF_info body45 = new ODBPMCINF_info();
            public ODBPMCINF_info body46 = new ODBPMCINF_info();
            public ODBPMCINF_info body47 = new ODBPMCINF_info();
            public ODBPMCINF_info body48 = new ODBPMCINF_info();
            public ODBPMCINF_info body49 = new ODBPMCINF_info();
            public ODBPMCINF_info body50 = new ODBPMCINF_info();
            public ODBPMCINF_info body51 = new ODBPMCINF_info();
            public ODBPMCINF_info body52 = new ODBPMCINF_info();
            public ODBPMCINF_info body53 = new ODBPMCINF_info();
            public ODBPMCINF_info body54 = new ODBPMCINF_info();
            public ODBPMCINF_info body55 = new ODBPMCINF_info();
            public ODBPMCINF_info body56 = new ODBPMCINF_info();
            public ODBPMCINF_info body57 = new ODBPMCINF_info();
            public ODBPMCINF_info body58 = new ODBPMCINF_info();
            public ODBPMCINF_info body59 = new ODBPMCINF_info();
            public ODBPMCINF_info body60 = new ODBPMCINF_info();
            public ODBPMCINF_info body61 = new ODBPMCINF_info();
            public ODBPMCINF_info body62 = new ODBPMCINF_info();
            public ODBPMCINF_info body63 = new ODBPMCINF_info();
        }

        /// <summary>
        ///     Entries body0 to body99 of IODBPMCCNTL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class IODBPMCCNTL1
        {
            public IODBPMCCNTL_info body0 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body1 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body2 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body3 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body4 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body5 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body6 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body7 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body8 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body9 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body10 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body11 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body12 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body13 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body14 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body15 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body16 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body17 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body18 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body19 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body20 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body21 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body22 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body23 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body24 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body25 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body26 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body27 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body28 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body29 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body30 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body31 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body32 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body33 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body34 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body35 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body36 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body37 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body38 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body39 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body40 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body41 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body42 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body43 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body44 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body45 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body46 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body47 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body48 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body49 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body50 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body51 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body52 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body53 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body54 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body55 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body56 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body57 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body58 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body59 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body60 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body61 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body62 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body63 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body64 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body65 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body66 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body67 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body68 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body69 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body70 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body71 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body72 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body73 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body74 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body75 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body76 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body77 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body78 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body79 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body80 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body81 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body82 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body83 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body84 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body85 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body86 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body87 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body88 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body89 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body90 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body91 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body92 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body93 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body94 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body95 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body96 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body97 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body98 = new IODBPMCCNTL_info();
            public IODBPMCCNTL_info body99 = new IODBPMCCNTL_info();
        }

        /// <summary>
        ///     Alarm messages msg1 to msg10.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBALMMSG2
        {
            public ODBALMMSG2_data msg1 = new ODBALMMSG2_data();
            public ODBALMMSG2_data msg2 = new ODBALMMSG2_data();
            public ODBALMMSG2_data msg3 = new ODBALMMSG2_data();
            public ODBALMMSG2_data msg4 = new ODBALMMSG2_data();
            public ODBALMMSG2_data msg5 = new ODBALMMSG2_data();
            public ODBALMMSG2_data msg6 = new ODBALMMSG2_data();
            public ODBALMMSG2_data msg7 = new ODBALMMSG2_data();
            public ODBALMMSG2_data msg8 = new ODBALMMSG2_data();
            public ODBALMMSG2_data msg9 = new ODBALMMSG2_data();
            public ODBALMMSG2_data msg10 = new ODBALMMSG2_data();
        }

        /// <summary>
        ///     Operator messages msg1 to msg5.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class OPMSG3
        {
            public OPMSG3_data msg1 = new OPMSG3_data();
            public OPMSG3_data msg2 = new OPMSG3_data();
            public OPMSG3_data msg3 = new OPMSG3_data();
            public OPMSG3_data msg4 = new OPMSG3_data();
            public OPMSG3_data msg5 = new OPMSG3_data();
        }

        /// <summary>
        ///     Servo loads svload1 to svload32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class ODBSVLOAD
        {
            public LOADELM svload1 = new LOADELM();
            public LOADELM svload2 = new LOADELM();
            public LOADELM svload3 = new LOADELM();
            public LOADELM svload4 = new LOADELM();
            public LOADELM svload5 = new LOADELM();
            public LOADELM svload6 = new LOADELM();
            public LOADELM svload7 = new LOADELM();
            public LOADELM svload8 = new LOADELM();
            public LOADELM svload9 = new LOADELM();
            public LOADELM svload10 = new LOADELM();
            public LOADELM svload11 = new LOADELM();
            public LOADELM svload12 = new LOADELM();
            public LOADELM svload13 = new LOADELM();
            public LOADELM svload14 = new LOADELM();
            public LOADELM svload15 = new LOADELM();
            public LOADELM svload16 = new LOADELM();
            public LOADELM svload17 = new LOADELM();
            public LOADELM svload18 = new LOADELM();
            public LOADELM svload19 = new LOADELM();
            public LOADELM svload20 = new LOADELM();
            public LOADELM svload21 = new LOADELM();
            public LOADELM svload22 = new LOADELM();
            public LOADELM svload23 = new LOADELM();
            public LOADELM svload24 = new LOADELM();
            public LOADELM svload25 = new LOADELM();
            public LOADELM svload26 = new LOADELM();
            public LOADELM svload27 = new LOADELM();
            public LOADELM svload28 = new LOADELM();
            public LOADELM svload29 = new LOADELM();
            public LOADELM svload30 = new LOADELM();
            public LOADELM svload31 = new LOADELM();
            public LOADELM svload32 = new LOADELM();
        }
    }
}
