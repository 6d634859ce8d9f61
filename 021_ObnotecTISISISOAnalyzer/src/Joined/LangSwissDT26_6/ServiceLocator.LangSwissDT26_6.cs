// ServiceLocator helpers SwissDT26_6NCEISO.ManualExtractors.cs calls as ServiceLocator.X while it decodes the anticipated stop
// and the part extraction initialisation: each forwards to the Singletons holder of the same name
// (SyntaxAnalyzer/Language/Runtime/SWISS/Auto/Holders.Auto.SWISS.cs), as Joined/LangBASE/ServiceLocator.LangBASE.cs does.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ServiceLocator
    {
        internal static partial class InstanceHolder0582
        {
            internal static void Assign(StopAnticipated _Function, FunctionParameter<int> _Parameter) { global::Singletons.InstanceHolder0582.Assign(_Function, _Parameter); }
        }

        internal static partial class StaticHolder0982
        {
            internal static void Assign(StopAnticipated _Function, FunctionParameter<int> _Parameter) { global::Singletons.StaticHolder0982.Assign(_Function, _Parameter); }
        }

        internal static partial class HashSeeds
        {
            internal static void Assign(StopAnticipated _Function, FunctionParameter<int> _Parameter) { global::Singletons.HashSeeds.Assign(_Function, _Parameter); }
        }

        internal static partial class DecimalParameterSetter
        {
            internal static void Assign(ExtractionPartInitialization _Function, FunctionParameter<double> _Parameter) { global::Singletons.DecimalParameterSetter.Assign(_Function, _Parameter); }
        }

        internal static partial class InstanceHolder635
        {
            internal static void Assign(ExtractionPartInitialization _Function, FunctionParameter<double> _Parameter) { global::Singletons.InstanceHolder635.Assign(_Function, _Parameter); }
        }

        internal static partial class InstanceHolder493
        {
            internal static void Assign(ExtractionPartInitialization _Function, FunctionParameter<int> _Parameter) { global::Singletons.InstanceHolder493.Assign(_Function, _Parameter); }
        }

        internal static partial class SingletonHolder0674
        {
            internal static void Assign(ExtractionPartInitialization _Function, FunctionParameter<int> _Parameter) { global::Singletons.SingletonHolder0674.Assign(_Function, _Parameter); }
        }

        internal static partial class SelfHolder0072
        {
            internal static FunctionParameter CheckPrimary(StopAnticipated _Function) { return global::Singletons.SelfHolder0072.CheckPrimary(_Function); }
        }

        internal static partial class StockLevels
        {
            internal static FunctionParameter CheckSecondary(StopAnticipated _Function) { return global::Singletons.StockLevels.CheckSecondary(_Function); }
        }

        internal static partial class FunctionHasStateCheck
        {
            internal static FunctionParameter CheckTertiary(StopAnticipated _Function) { return global::Singletons.FunctionHasStateCheck.CheckTertiary(_Function); }
        }

        internal static partial class InstanceHolder0292
        {
            internal static FunctionParameter CheckPrimary(ExtractionPartInitialization _Function) { return global::Singletons.InstanceHolder0292.CheckPrimary(_Function); }
        }

        internal static partial class StaticHolder0482
        {
            internal static FunctionParameter CheckSecondary(ExtractionPartInitialization _Function) { return global::Singletons.StaticHolder0482.CheckSecondary(_Function); }
        }

        internal static partial class InstanceHolder0806
        {
            internal static FunctionParameter CheckTertiary(ExtractionPartInitialization _Function) { return global::Singletons.InstanceHolder0806.CheckTertiary(_Function); }
        }

        internal static partial class StaticHolder082
        {
            internal static FunctionParameter CheckQuaternary(ExtractionPartInitialization _Function) { return global::Singletons.StaticHolder082.CheckQuaternary(_Function); }
        }
    }
}
