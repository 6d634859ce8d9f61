// Holders SwissDeco36TB_10_ISO.ApplySwitchingFunctions.cs uses to set and read the seven parameters of the synchronized axis switching: the words
// it reads them under are X, Y, Z, A, B, C and Q (string resources 2879, 2873, 3165, 4852, 4855, 2876, 9098, the words
// TrajectoryComputer.InterpolatePosition.cs and SubProgramCall.cs name the same way), so they stand for AxisX .. AxisC and SynchronizedChannel.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;

namespace Singletons
{
    internal static partial class SingletonHolder0952
    {
        internal static void Set(AxisSwitchingSynchronizedBase _Function, FunctionParameter<int> _Value) { _Function.AxisX = _Value; }
    }

    internal static partial class InstanceHolder0926
    {
        internal static FunctionParameter<int> Get(AxisSwitchingSynchronizedBase _Function) { return _Function.AxisX; }
    }

    internal static partial class StaticHolder116
    {
        internal static void Set(AxisSwitchingSynchronizedBase _Function, FunctionParameter<int> _Value) { _Function.AxisY = _Value; }
    }

    internal static partial class SingletonHolder0905
    {
        internal static FunctionParameter<int> Get(AxisSwitchingSynchronizedBase _Function) { return _Function.AxisY; }
    }

    internal static partial class SelfHolder050
    {
        internal static void Set(AxisSwitchingSynchronizedBase _Function, FunctionParameter<int> _Value) { _Function.AxisZ = _Value; }
    }

    internal static partial class AxisSwitchingGuardTwo
    {
        internal static FunctionParameter<int> Get(AxisSwitchingSynchronizedBase _Function) { return _Function.AxisZ; }
    }

    internal static partial class InstanceHolder1045
    {
        internal static void Set(AxisSwitchingSynchronizedBase _Function, FunctionParameter<int> _Value) { _Function.AxisA = _Value; }
    }

    internal static partial class BothHolder61
    {
        internal static FunctionParameter<int> Get(AxisSwitchingSynchronizedBase _Function) { return _Function.AxisA; }
    }

    internal static partial class IconSet
    {
        internal static void Set(AxisSwitchingSynchronizedBase _Function, FunctionParameter<int> _Value) { _Function.AxisB = _Value; }
    }

    internal static partial class InstanceHolder0263
    {
        internal static FunctionParameter<int> Get(AxisSwitchingSynchronizedBase _Function) { return _Function.AxisB; }
    }

    internal static partial class NodeHolder
    {
        internal static void Set(AxisSwitchingSynchronizedBase _Function, FunctionParameter<int> _Value) { _Function.AxisC = _Value; }
    }

    internal static partial class SelfHolder097
    {
        internal static FunctionParameter<int> Get(AxisSwitchingSynchronizedBase _Function) { return _Function.AxisC; }
    }

    internal static partial class AxisSwitchAction9098
    {
        internal static void Set(AxisSwitchingSynchronizedBase _Function, FunctionParameter<int> _Value) { _Function.SynchronizedChannel = _Value; }
    }

    internal static partial class InstanceHolder0595
    {
        internal static FunctionParameter<int> Get(AxisSwitchingSynchronizedBase _Function) { return _Function.SynchronizedChannel; }
    }

}
