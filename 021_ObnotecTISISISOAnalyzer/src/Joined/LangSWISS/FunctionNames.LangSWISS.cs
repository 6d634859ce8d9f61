// The code under which SwissDT13_5ISO.cs (SyntaxAnalyzer/Language/SwissDT13_5) registers these functions in its tables
// (GMainFunctions.Add(CounterSpindleWorkingGangDTMachine.GetFunctionName(), new CounterSpindleWorkingGangDTMachine()) ...).
// The dialects key the same class under different codes (G908 cycle: "GA08" in SwissDT13S_ISO_C), so the code is not
// determined: reading it throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine
{
    public partial class CounterSpindleWorkingGangDTMachine
    {
        public static string GetFunctionName() { throw new NotSupportedException("CounterSpindleWorkingGangDTMachine.GetFunctionName: target not determined"); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G908_PP_BASE_ASIA_CoolantManagement
    {
        public static string GetFunctionName() { throw new NotSupportedException("G908_PP_BASE_ASIA_CoolantManagement.GetFunctionName: target not determined"); }
    }

    public partial class G923_PP_BASE_BasicExtractor_Management
    {
        public static string GetFunctionName() { throw new NotSupportedException("G923_PP_BASE_BasicExtractor_Management.GetFunctionName: target not determined"); }
    }

    public partial class G945_PP_DT_CleaningBackSpindleManagement
    {
        public static string GetFunctionName() { throw new NotSupportedException("G945_PP_DT_CleaningBackSpindleManagement.GetFunctionName: target not determined"); }
    }
}
