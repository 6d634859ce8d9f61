// ServiceLocator.X holders the SwissDT38.5 function tables (SwissDT38_5ISO_A.LanguageSpecificGFunctions.cs) call: each forwards to the holder of the
// same name in Singletons, which the other Swiss dialects' tables (SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs, SwissDT26_6NCEISO.LanguageSpecificGFunctions.cs) call directly.
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ServiceLocator
    {
        internal static partial class AxisFunctionFactory
        {
            internal static IInterpretableFunction Create() { return global::Singletons.AxisFunctionFactory.Create(); }
        }

        internal static partial class CleaningBackSpindleFunctionFactory
        {
            internal static IInterpretableFunction CreateCleaningFunction() { return global::Singletons.CleaningBackSpindleFunctionFactory.CreateCleaningFunction(); }
        }

        internal static partial class CounterSpindleFunctionFactory
        {
            internal static IInterpretableFunction CreateCounterSpindleFunction() { return global::Singletons.CounterSpindleFunctionFactory.CreateCounterSpindleFunction(); }
        }

        internal static partial class Fennel
        {
            internal static IInterpretableFunction Create() { return global::Singletons.Fennel.Create(); }
        }

        internal static partial class Holder118
        {
            internal static IInterpretableFunction CreateBasicExtractorFunction() { return global::Singletons.Holder118.CreateBasicExtractorFunction(); }
        }

        internal static partial class Holder13
        {
            internal static IInterpretableFunction Create() { return global::Singletons.Holder13.Create(); }
        }

        internal static partial class Holder89
        {
            internal static IInterpretableFunction CreateCleaningStopFunction() { return global::Singletons.Holder89.CreateCleaningStopFunction(); }
        }

        internal static partial class InstanceHolder0262
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder0262.Create(); }
        }

        internal static partial class InstanceHolder0284
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder0284.Create(); }
        }

        internal static partial class InstanceHolder039
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder039.Create(); }
        }

        internal static partial class InstanceHolder075
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder075.Create(); }
        }

        internal static partial class InstanceHolder0863
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder0863.Create(); }
        }

        internal static partial class InstanceHolder1029
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder1029.Create(); }
        }

        internal static partial class InstanceHolder1135
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder1135.Create(); }
        }

        internal static partial class InstanceHolder21
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder21.Create(); }
        }

        internal static partial class InstanceHolder32
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder32.Create(); }
        }

        internal static partial class InstanceHolder324
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder324.Create(); }
        }

        internal static partial class InstanceHolder686
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder686.Create(); }
        }

        internal static partial class InstanceHolder846
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder846.Create(); }
        }

        internal static partial class InstanceHolder856
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder856.Create(); }
        }

        internal static partial class InstanceHolder923
        {
            internal static IInterpretableFunction Create() { return global::Singletons.InstanceHolder923.Create(); }
        }

        internal static partial class InstanceHolder93
        {
            internal static IInterpretableFunction CreateProbeFunction() { return global::Singletons.InstanceHolder93.CreateProbeFunction(); }
        }

        internal static partial class JumpHolder
        {
            internal static IInterpretableFunction Create() { return global::Singletons.JumpHolder.Create(); }
        }

        internal static partial class Kelp
        {
            internal static IInterpretableFunction Create() { return global::Singletons.Kelp.Create(); }
        }

        internal static partial class PanelHolder
        {
            internal static IInterpretableFunction Create() { return global::Singletons.PanelHolder.Create(); }
        }

        internal static partial class ProxyHolder
        {
            internal static IInterpretableFunction Create() { return global::Singletons.ProxyHolder.Create(); }
        }

        internal static partial class SelfHolder0132
        {
            internal static IInterpretableFunction Create() { return global::Singletons.SelfHolder0132.Create(); }
        }

        internal static partial class SelfHolder096
        {
            internal static IInterpretableFunction Create() { return global::Singletons.SelfHolder096.Create(); }
        }

        internal static partial class SelfHolder1162
        {
            internal static IInterpretableFunction Create() { return global::Singletons.SelfHolder1162.Create(); }
        }

        internal static partial class Sentinel60
        {
            internal static IInterpretableFunction Create() { return global::Singletons.Sentinel60.Create(); }
        }

        internal static partial class SingletonHolder0045
        {
            internal static IInterpretableFunction Create() { return global::Singletons.SingletonHolder0045.Create(); }
        }

        internal static partial class SingletonHolder0472
        {
            internal static IInterpretableFunction Create() { return global::Singletons.SingletonHolder0472.Create(); }
        }

        internal static partial class SingletonHolder0493
        {
            internal static IInterpretableFunction Create() { return global::Singletons.SingletonHolder0493.Create(); }
        }

        internal static partial class SingletonHolder0602
        {
            internal static IInterpretableFunction Create() { return global::Singletons.SingletonHolder0602.Create(); }
        }

        internal static partial class SingletonHolder0924
        {
            internal static IInterpretableFunction Create() { return global::Singletons.SingletonHolder0924.Create(); }
        }

        internal static partial class SingletonHolder11
        {
            internal static IInterpretableFunction Create() { return global::Singletons.SingletonHolder11.Create(); }
        }

    }
}
