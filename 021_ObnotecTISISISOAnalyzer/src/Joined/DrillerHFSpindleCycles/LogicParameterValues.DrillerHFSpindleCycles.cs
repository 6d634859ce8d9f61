// Values of the machine's logic outputs the G948 cycle sets and names in its messages (x/v/a: the three values of an
// analogical exit; s: the programmed value that selects it). Its post-processor sibling (G948_PP_ManagementHFSpindles)
// reads the same values from the hidden constants, so they stay hidden here: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static partial class LogicParameterValues
    {
        internal static int x_OperatorSpindleHF1 { get { throw Hidden(nameof(x_OperatorSpindleHF1)); } }
        internal static int v_OperatorSpindleHF1 { get { throw Hidden(nameof(v_OperatorSpindleHF1)); } }
        internal static int a_OperatorSpindleHF1 { get { throw Hidden(nameof(a_OperatorSpindleHF1)); } }
        internal static int x_StopSpindleHF1 { get { throw Hidden(nameof(x_StopSpindleHF1)); } }
        internal static int v_StopSpindleHF1 { get { throw Hidden(nameof(v_StopSpindleHF1)); } }
        internal static int a_StopSpindleHF1 { get { throw Hidden(nameof(a_StopSpindleHF1)); } }
        internal static int x_OperatorSpindleHF2 { get { throw Hidden(nameof(x_OperatorSpindleHF2)); } }
        internal static int v_OperatorSpindleHF2 { get { throw Hidden(nameof(v_OperatorSpindleHF2)); } }
        internal static int a_OperatorSpindleHF2 { get { throw Hidden(nameof(a_OperatorSpindleHF2)); } }
        internal static int x_StopSpindleHF2 { get { throw Hidden(nameof(x_StopSpindleHF2)); } }
        internal static int v_StopSpindleHF2 { get { throw Hidden(nameof(v_StopSpindleHF2)); } }
        internal static int a_StopSpindleHF2 { get { throw Hidden(nameof(a_StopSpindleHF2)); } }
        internal static int x_OperatorSpindleHF3 { get { throw Hidden(nameof(x_OperatorSpindleHF3)); } }
        internal static int v_OperatorSpindleHF3 { get { throw Hidden(nameof(v_OperatorSpindleHF3)); } }
        internal static int a_OperatorSpindleHF3 { get { throw Hidden(nameof(a_OperatorSpindleHF3)); } }
        internal static int x_StopSpindleHF3 { get { throw Hidden(nameof(x_StopSpindleHF3)); } }
        internal static int v_StopSpindleHF3 { get { throw Hidden(nameof(v_StopSpindleHF3)); } }
        internal static int a_StopSpindleHF3 { get { throw Hidden(nameof(a_StopSpindleHF3)); } }
        internal static int x_OperatorSpindleHF4 { get { throw Hidden(nameof(x_OperatorSpindleHF4)); } }
        internal static int v_OperatorSpindleHF4 { get { throw Hidden(nameof(v_OperatorSpindleHF4)); } }
        internal static int a_OperatorSpindleHF4 { get { throw Hidden(nameof(a_OperatorSpindleHF4)); } }
        internal static int x_StopSpindleHF4 { get { throw Hidden(nameof(x_StopSpindleHF4)); } }
        internal static int v_StopSpindleHF4 { get { throw Hidden(nameof(v_StopSpindleHF4)); } }
        internal static int a_StopSpindleHF4 { get { throw Hidden(nameof(a_StopSpindleHF4)); } }

        internal static string s_OperatorSpindleHF1 { get { throw Hidden(nameof(s_OperatorSpindleHF1)); } }
        internal static string s_StopSpindleHF1 { get { throw Hidden(nameof(s_StopSpindleHF1)); } }
        internal static string s_OperatorSpindleHF2 { get { throw Hidden(nameof(s_OperatorSpindleHF2)); } }
        internal static string s_StopSpindleHF2 { get { throw Hidden(nameof(s_StopSpindleHF2)); } }
        internal static string s_OperatorSpindleHF3 { get { throw Hidden(nameof(s_OperatorSpindleHF3)); } }
        internal static string s_StopSpindleHF3 { get { throw Hidden(nameof(s_StopSpindleHF3)); } }
        internal static string s_OperatorSpindleHF4 { get { throw Hidden(nameof(s_OperatorSpindleHF4)); } }
        internal static string s_StopSpindleHF4 { get { throw Hidden(nameof(s_StopSpindleHF4)); } }

        private static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("LogicParameterValues." + _Name + " is a hidden constant.");
        }
    }
}
