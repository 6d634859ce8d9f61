using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Singletons
{
    // The G main functions of the TMC language table (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs), each keyed by a hidden code. The neighbouring
    // dialects that register the same codes name no class for them either (SwissDT13_EISO.LanguageSpecificGFunctions creates F01..F98, classes that
    // exist nowhere), so each holder's target is not determined: Create throws.

    /// <summary>G main function under code 11851 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class ProxyHolder
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("ProxyHolder.Create: target not determined"); }
    }

    /// <summary>G main function under code 11858 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder039
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder039.Create: target not determined"); }
    }

    /// <summary>G main function under code 11865 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SelfHolder096
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder096.Create: target not determined"); }
    }

    /// <summary>G main function under code 8558 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SingletonHolder11
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder11.Create: target not determined"); }
    }

    /// <summary>G main function under code 8457 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class Sentinel60
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("Sentinel60.Create: target not determined"); }
    }

    /// <summary>G main function under code 8464 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder686
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder686.Create: target not determined"); }
    }

    /// <summary>G main function under code 8471 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class AxisFunctionFactory
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("AxisFunctionFactory.Create: target not determined"); }
    }

    /// <summary>G main function under code 8478 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SingletonHolder0045
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0045.Create: target not determined"); }
    }

    /// <summary>G main function under code 8499 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class Fennel
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("Fennel.Create: target not determined"); }
    }

    /// <summary>G main function under code 11872 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder0284
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0284.Create: target not determined"); }
    }

    /// <summary>G main function under code 8579 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SingletonHolder0472
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0472.Create: target not determined"); }
    }

    /// <summary>G main function under code 11879 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class FunctionHolder1
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("FunctionHolder1.Create: target not determined"); }
    }

    /// <summary>G main function under code 8600 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SelfHolder114
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder114.Create: target not determined"); }
    }

    /// <summary>G main function under code 8607 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SelfHolder1162
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder1162.Create: target not determined"); }
    }

    /// <summary>G main function under code 8614 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder32
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder32.Create: target not determined"); }
    }

    /// <summary>G main function under code 8621 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder846
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder846.Create: target not determined"); }
    }

    /// <summary>G main function under code 8670 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder324
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder324.Create: target not determined"); }
    }

    /// <summary>G main function under code 8677 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder812
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder812.Create: target not determined"); }
    }

    /// <summary>G main function under code 8684 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SingletonHolder0493
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0493.Create: target not determined"); }
    }

    /// <summary>G main function under code 8691 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder0416
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0416.Create: target not determined"); }
    }

    /// <summary>G main function under code 8698 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class FilterHolder
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("FilterHolder.Create: target not determined"); }
    }

    /// <summary>G main function under code 8705 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class Kelp
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("Kelp.Create: target not determined"); }
    }

    /// <summary>G main function under code 8712 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class Sentinel117
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("Sentinel117.Create: target not determined"); }
    }

    /// <summary>G main function under code 8719 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SelfHolder1102
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder1102.Create: target not determined"); }
    }

    /// <summary>G main function under code 8726 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SingletonHolder0682
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0682.Create: target not determined"); }
    }

    /// <summary>G main function under code 8733 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SingletonHolder0722
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0722.Create: target not determined"); }
    }

    /// <summary>G main function under code 8740 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class FunctionHolder2
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("FunctionHolder2.Create: target not determined"); }
    }

    /// <summary>G main function under code 8747 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class FunctionHolder3
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("FunctionHolder3.Create: target not determined"); }
    }

    /// <summary>G main function under code 8754 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SingletonHolder0034
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0034.Create: target not determined"); }
    }

    /// <summary>G main function under code 8761 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder0375
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0375.Create: target not determined"); }
    }

    /// <summary>G main function under code 8586 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SingletonHolder114
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder114.Create: target not determined"); }
    }

    /// <summary>G main function under code 8768 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class StaticHolder081
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("StaticHolder081.Create: target not determined"); }
    }

    /// <summary>G main function under code 8775 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class InstanceHolder24
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder24.Create: target not determined"); }
    }

    /// <summary>G main function under code 8782 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class KeyRing
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("KeyRing.Create: target not determined"); }
    }

    /// <summary>G main function under code 11886 (TMCISOLanguageBase.GetLanguageSpecificGMainFunctions.cs).</summary>
    internal static partial class SelfHolder054
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder054.Create: target not determined"); }
    }
}
