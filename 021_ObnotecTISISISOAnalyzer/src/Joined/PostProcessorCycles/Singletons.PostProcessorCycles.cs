// Holder names G945_PP calls; each forwards like the holder's other names.
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Singletons
{
    // modal frame
    internal static partial class InstanceHolder0792
    {
        internal static void AddCode(MacroFunctionBase _Function, int _Code, double? _Delay) { MacroFunctionBase.CycleAccess.MCode(_Function, _Code, _Delay); }
    }
}
