using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Validity checks the TMC decoder of G965 (TMCISOLanguageBase.DecodeG965Function.cs) applies: the parameter holds a value.</summary>
    internal static class IMachiningCyclesExtensions
    {
        internal static bool IsValid_Ds_d(ChipsBreakerFunction _Cycle) { return HoldsValue(_Cycle.EndPositionX); }

        internal static bool IsValid_Ds_w(ChipsBreakerFunction _Cycle) { return HoldsValue(_Cycle.EndPositionY); }

        internal static bool IsValid_Ds_p(ChipsBreakerFunction _Cycle) { return HoldsValue(_Cycle.EndPositionZ); }

        internal static bool IsValid_Dr(ChipsBreakerFunction _Cycle) { return HoldsValue(_Cycle.Increment); }

        internal static bool IsValid_M(ChipsBreakerFunction _Cycle) { return HoldsValue(_Cycle.TimeOut); }

        internal static bool IsValid_N(ChipsBreakerFunction _Cycle) { return HoldsValue(_Cycle.Withdrawal); }

        internal static bool IsValid_Semi(ChipsBreakerFunction _Cycle) { return HoldsValue(_Cycle.Feed); }

        private static bool HoldsValue(FunctionParameter _Parameter)
        {
            return _Parameter != null && (_Parameter.HasValue || _Parameter.Value != null);
        }
    }
}
