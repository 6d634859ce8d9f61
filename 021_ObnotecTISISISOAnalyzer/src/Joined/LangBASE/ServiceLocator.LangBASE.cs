// ServiceLocator helpers the dialects (SyntaxAnalyzer/Language) call as ServiceLocator.X while they decode block parameters:
// each forwards to the Singletons holder of the same name (SyntaxAnalyzer/Language/Runtime/Holders.Language.cs and the
// shared holders), as the cycles' helpers in Cycles/Runtime/ServiceLocator.cs do.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ServiceLocator
    {
        internal static partial class BothHolder63
        {
            internal static void SetFlag(SyntaxAnalyserCodeElement _Element, bool _Processed) { global::Singletons.BothHolder63.SetFlag(_Element, _Processed); }
        }

        internal static partial class DateRange
        {
            internal static MacroFunctionBase AsCycle(object _Function) { return global::Singletons.DateRange.AsCycle(_Function); }
        }

        internal static partial class InstanceHolder0745
        {
            internal static FunctionParameter<double> CreateDefaultValue(string _Name) { return global::Singletons.InstanceHolder0745.CreateDefaultValue(_Name); }
        }

        internal static partial class InstanceHolder0774
        {
            internal static FunctionParameter<int> CreateDefaultToolSet(string _Name) { return global::Singletons.InstanceHolder0774.CreateDefaultToolSet(_Name); }
        }

        internal static partial class InstanceHolder992
        {
            internal static bool AreEqual(string _First, string _Second) { return global::Singletons.InstanceHolder992.AreEqual(_First, _Second); }
        }

        internal static partial class ParameterSetter
        {
            internal static void SetParameter(MacroFunctionBase _Cycle, string _Name, FunctionParameter _Parameter) { global::Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter); }
        }

        internal static partial class ParameterValueWrapper
        {
            internal static CodeElement Wrap(SyntaxAnalyserCodeElement _Element) { return global::Singletons.ParameterValueWrapper.Wrap(_Element); }
        }

        internal static partial class SelfHolder0052
        {
            internal static bool Negate(bool _Value) { return global::Singletons.SelfHolder0052.Negate(_Value); }
            internal static bool Negate(FunctionParameter _Parameter) { return global::Singletons.SelfHolder0052.Negate(_Parameter); }
        }
    }
}
