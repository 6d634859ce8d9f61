// ServiceLocator helpers the G923_PP cycles call as Invoke: each is the member the same holder already declares
// for the other cycles (same arguments, same result).
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ServiceLocator
    {
        internal static partial class Holder53
        {
            internal static void Invoke(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values) { Report(_Function, _LocalizationText, _Values); }
        }

        internal static partial class SelfInstanceHolder093
        {
            internal static bool Invoke(MacroFunctionBase _Function, string _ParameterName) { return IsParameterPresent(_Function, _ParameterName); }
        }

        internal static partial class ParameterReader
        {
            internal static void Invoke(MacroFunctionBase _Function, ref int _Value, string _Letter, bool? _Optional, bool? _Abso, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue) { Apply(_Function, ref _Value, _Letter, _Optional, _Abso, _DefaultValue, _MinimalValue, _MaximalValue); }
        }
    }
}
