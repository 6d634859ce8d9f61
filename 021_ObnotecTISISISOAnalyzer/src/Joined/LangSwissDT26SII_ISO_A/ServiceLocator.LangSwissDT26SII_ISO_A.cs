// ServiceLocator forwarders SwissDT26SII_ISO_A_S1.cs calls (ServiceLocator.X.Invoke): each forwards to the Singletons
// holder of the same name (Runtime/SWISS/Auto/Holders.Auto.SWISS.cs), the setters and default checks of the
// VariableInitializationDwell and VariableInitializationElement parameters.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ServiceLocator
    {
        internal static partial class SelfInstanceHolder089
        {
            internal static void Invoke(VariableInitializationDwell _Function, FunctionParameter<double> _Value) { global::Singletons.SelfInstanceHolder089.Invoke(_Function, _Value); }
        }

        internal static partial class DwellDoubleSetterB
        {
            internal static void Invoke(VariableInitializationDwell _Function, FunctionParameter<double> _Value) { global::Singletons.DwellDoubleSetterB.Invoke(_Function, _Value); }
        }

        internal static partial class DwellDoubleSetterC
        {
            internal static void Invoke(VariableInitializationDwell _Function, FunctionParameter<double> _Value) { global::Singletons.DwellDoubleSetterC.Invoke(_Function, _Value); }
        }

        internal static partial class TokenHolder33
        {
            internal static void Invoke(VariableInitializationDwell _Function, FunctionParameter<double> _Value) { global::Singletons.TokenHolder33.Invoke(_Function, _Value); }
        }

        internal static partial class InstanceHolder0623
        {
            internal static void Invoke(VariableInitializationDwell _Function, FunctionParameter<double> _Value) { global::Singletons.InstanceHolder0623.Invoke(_Function, _Value); }
        }

        internal static partial class SingletonHolder063
        {
            internal static void Invoke(VariableInitializationDwell _Function, FunctionParameter<double> _Value) { global::Singletons.SingletonHolder063.Invoke(_Function, _Value); }
        }

        internal static partial class InstanceHolder1106
        {
            internal static FunctionParameter Invoke(VariableInitializationDwell _Function) { return global::Singletons.InstanceHolder1106.Invoke(_Function); }
        }

        internal static partial class InstanceHolder894
        {
            internal static FunctionParameter Invoke(VariableInitializationDwell _Function) { return global::Singletons.InstanceHolder894.Invoke(_Function); }
        }

        internal static partial class DwellPresenceCheckC
        {
            internal static FunctionParameter Invoke(VariableInitializationDwell _Function) { return global::Singletons.DwellPresenceCheckC.Invoke(_Function); }
        }

        internal static partial class TokenHolder52
        {
            internal static FunctionParameter Invoke(VariableInitializationDwell _Function) { return global::Singletons.TokenHolder52.Invoke(_Function); }
        }

        internal static partial class SingletonHolder0255
        {
            internal static FunctionParameter Invoke(VariableInitializationDwell _Function) { return global::Singletons.SingletonHolder0255.Invoke(_Function); }
        }

        internal static partial class InstanceHolder0253
        {
            internal static FunctionParameter Invoke(VariableInitializationDwell _Function) { return global::Singletons.InstanceHolder0253.Invoke(_Function); }
        }

        internal static partial class InstanceHolder0106
        {
            internal static void Invoke(VariableInitializationElement _Function, FunctionParameter<double> _Value) { global::Singletons.InstanceHolder0106.Invoke(_Function, _Value); }
        }

        internal static partial class InstanceHolder089
        {
            internal static void Invoke(VariableInitializationElement _Function, FunctionParameter<int> _Value) { global::Singletons.InstanceHolder089.Invoke(_Function, _Value); }
        }

        internal static partial class StaticHolder020
        {
            internal static void Invoke(VariableInitializationElement _Function, FunctionParameter<int> _Value) { global::Singletons.StaticHolder020.Invoke(_Function, _Value); }
        }

        internal static partial class TokenHolder94
        {
            internal static FunctionParameter Invoke(VariableInitializationElement _Function) { return global::Singletons.TokenHolder94.Invoke(_Function); }
        }

        internal static partial class InstanceHolder0155
        {
            internal static FunctionParameter Invoke(VariableInitializationElement _Function) { return global::Singletons.InstanceHolder0155.Invoke(_Function); }
        }

        internal static partial class ElementPresenceCheckC
        {
            internal static FunctionParameter Invoke(VariableInitializationElement _Function) { return global::Singletons.ElementPresenceCheckC.Invoke(_Function); }
        }
    }
}
