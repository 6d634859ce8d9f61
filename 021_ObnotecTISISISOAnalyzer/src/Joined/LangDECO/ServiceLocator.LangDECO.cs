// ServiceLocator helpers the DECO dialects (EvoDECO*, EvoDeco*, SwissDECO36_*, CT20*) call as ServiceLocator.X while they
// decode block parameters: each forwards to the member its name, argument and result types point to.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ServiceLocator
    {
        #region Axis switching call (CallAxisForSwitching): the seven parameters in the order of its constructor

        internal static partial class AxisParameterSetter
        {
            internal static void Invoke(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisX = _Parameter; }
        }

        internal static partial class AxisSwitchFirstCheck
        {
            internal static FunctionParameter<int> Invoke(CallAxisForSwitching _Function) { return _Function.AxisX; }
        }

        internal static partial class InstanceHolder0746
        {
            internal static void Invoke(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisY = _Parameter; }
        }

        internal static partial class Holder105
        {
            internal static FunctionParameter<int> Invoke(CallAxisForSwitching _Function) { return _Function.AxisY; }
        }

        internal static partial class SingletonHolder0295
        {
            internal static void Invoke(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisZ = _Parameter; }
        }

        internal static partial class SelfHolder004
        {
            internal static FunctionParameter<int> Invoke(CallAxisForSwitching _Function) { return _Function.AxisZ; }
        }

        internal static partial class ThemeBundle
        {
            internal static void Invoke(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisA = _Parameter; }
        }

        internal static partial class InstanceHolder1224
        {
            internal static FunctionParameter<int> Invoke(CallAxisForSwitching _Function) { return _Function.AxisA; }
        }

        internal static partial class StaticHolder121
        {
            internal static void Invoke(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisB = _Parameter; }
        }

        internal static partial class ColorHolder
        {
            internal static FunctionParameter<int> Invoke(CallAxisForSwitching _Function) { return _Function.AxisB; }
        }

        internal static partial class StaticHolder088
        {
            internal static void Invoke(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisC = _Parameter; }
        }

        internal static partial class SelfInstanceHolder033
        {
            internal static FunctionParameter<int> Invoke(CallAxisForSwitching _Function) { return _Function.AxisC; }
        }

        internal static partial class TaskHolder
        {
            internal static void Invoke(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.SynchronizedChannel = _Parameter; }
        }

        internal static partial class AxisHomeGetter
        {
            internal static FunctionParameter<int> Invoke(CallAxisForSwitching _Function) { return _Function.SynchronizedChannel; }
        }

        #endregion
    }
}
