// Forwarding holders of MachineService (Start, Stop): each calls the member its call site, its
// argument and result types and the comments there point to. The holders that give the object
// whose RefreshEnabled flag Start sets (a value of a path, an axis, a spindle, the CNC or the
// machine, picked by an index read from the hidden constants) do not say which member they bind;
// they refuse, like the hidden constants that come before them.
using System;
using System.Collections.Generic;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Access.Pooling;

namespace Holders
{
    /// <summary>Loads the settings of the CNC access: the variable mapping and the connection.</summary>
    internal static class InstanceHolder1292
    {
        internal static void Invoke() => CncDataAccessService.Initialize();
    }

    /// <summary>Number of CNC variables the loaded settings map; 0 leaves every refresh flag as it is.</summary>
    internal static class SingletonHolder1182
    {
        internal static int Invoke() => CncDataAccessService.CncVariableMapping.Count;
    }

    /// <summary>The machine model, built for a log category.</summary>
    internal static class InstanceHolder145
    {
        internal static Machine Invoke(short _Category) => new Machine(_Category);
    }

    /// <summary>Gives the service its machine model.</summary>
    internal static class SingletonHolder060
    {
        internal static void Invoke(MachineService _Service, Machine _Machine) => _Service.MachineDatabase = _Machine;
    }

    internal static class InstanceHolder0902
    {
        internal static Machine Invoke(MachineService _Service) => _Service.MachineDatabase;
    }

    internal static class InstanceHolder0534
    {
        internal static CncInfos InvokeVirtual(Machine _Machine) => _Machine.CncInfos;
        internal static CncInfos Invoke(Machine _Machine) => _Machine.CncInfos;
        internal static CncInfos cf6634c085baac62efd032da7b280bcf7(Machine _Machine) => _Machine.CncInfos;
    }

    internal static class InstanceHolder0224
    {
        internal static List<PathInfos> InvokeVirtual(CncInfos _CncInfos) => _CncInfos.CncPathInfos;
        internal static List<PathInfos> Invoke(CncInfos _CncInfos) => _CncInfos.CncPathInfos;
        internal static List<PathInfos> cf6634c085baac62efd032da7b280bcf7(CncInfos _CncInfos) => _CncInfos.CncPathInfos;
    }

    internal static class InstanceHolder1335
    {
        internal static PathInfos InvokeVirtual(List<PathInfos> _Paths, int _Index) => _Paths[_Index];
        internal static PathInfos Invoke(List<PathInfos> _Paths, int _Index) => _Paths[_Index];
        internal static PathInfos cf6634c085baac62efd032da7b280bcf7(List<PathInfos> _Paths, int _Index) => _Paths[_Index];
    }

    internal static class SingletonHolder133
    {
        internal static List<AxisInfos> InvokeVirtual(PathInfos _Path) => _Path.CncPathAxisInfos;
        internal static List<AxisInfos> Invoke(PathInfos _Path) => _Path.CncPathAxisInfos;
    }

    internal static class InstanceHolder0256
    {
        internal static AxisInfos InvokeVirtual(List<AxisInfos> _Axes, int _Index) => _Axes[_Index];
    }

    internal static class InstanceHolder0566
    {
        internal static List<SpindleInfos> InvokeVirtual(PathInfos _Path) => _Path.CncPathSpindleInfos;
    }

    internal static class InstanceHolder0055
    {
        internal static SpindleInfos InvokeVirtual(List<SpindleInfos> _Spindles, int _Index) => _Spindles[_Index];
    }

    /// <summary>Starts the polling of the values whose refresh is enabled.</summary>
    internal static class Holder0932
    {
        internal static void Invoke() => PoolingService.StartPooling();
    }

    /// <summary>Stops the polling.</summary>
    internal static class InstanceHolder039
    {
        internal static void Invoke() => PoolingService.StopPooling();
    }

    /// <summary>A value whose polling MachineService switches on or off.</summary>
    internal interface IRefreshSwitch
    {
        bool RefreshEnabled { get; set; }
    }

    /// <summary>The holders that bind an unnamed value of the machine model.</summary>
    internal static class UnnamedTarget
    {
        internal static IRefreshSwitch Refuse(string _Holder) => throw new NotSupportedException(_Holder + ": the member it binds is not named in the source.");
    }

    internal static class Holder0172 { internal static IRefreshSwitch InvokeVirtual(PathInfos _Path) => UnnamedTarget.Refuse(nameof(Holder0172)); }
    internal static class InstanceHolder0664 { internal static IRefreshSwitch InvokeVirtual(PathInfos _Path) => UnnamedTarget.Refuse(nameof(InstanceHolder0664)); }
    internal static class ValueHolder0452 { internal static IRefreshSwitch InvokeVirtual(PathInfos _Path) => UnnamedTarget.Refuse(nameof(ValueHolder0452)); }
    internal static class ConstantsHolder36 { internal static IRefreshSwitch InvokeVirtual(PathInfos _Path) => UnnamedTarget.Refuse(nameof(ConstantsHolder36)); }
    internal static class ShippingRoute { internal static IRefreshSwitch InvokeVirtual(PathInfos _Path) => UnnamedTarget.Refuse(nameof(ShippingRoute)); }
    internal static class Holder038 { internal static IRefreshSwitch InvokeVirtual(AxisInfos _Axis) => UnnamedTarget.Refuse(nameof(Holder038)); }
    internal static class SingletonHolder0713 { internal static IRefreshSwitch InvokeVirtual(AxisInfos _Axis) => UnnamedTarget.Refuse(nameof(SingletonHolder0713)); }
    internal static class ManifestBuilder { internal static IRefreshSwitch InvokeVirtual(SpindleInfos _Spindle) => UnnamedTarget.Refuse(nameof(ManifestBuilder)); }
    internal static class SingletonHolder0953 { internal static IRefreshSwitch InvokeVirtual(CncInfos _CncInfos) => UnnamedTarget.Refuse(nameof(SingletonHolder0953)); }
    internal static class InstanceHolder1218 { internal static IRefreshSwitch InvokeVirtual(CncInfos _CncInfos) => UnnamedTarget.Refuse(nameof(InstanceHolder1218)); }
    internal static class InstanceHolder072 { internal static IRefreshSwitch InvokeVirtual(CncInfos _CncInfos) => UnnamedTarget.Refuse(nameof(InstanceHolder072)); }
    internal static class GoodsReceipts { internal static object InvokeVirtual(Machine _Machine) => UnnamedTarget.Refuse(nameof(GoodsReceipts)); }
    internal static class SingletonHolder0644 { internal static IRefreshSwitch InvokeVirtual(object _Owner) => UnnamedTarget.Refuse(nameof(SingletonHolder0644)); }
    internal static class InstanceHolder0022 { internal static IRefreshSwitch InvokeVirtual(object _Owner) => UnnamedTarget.Refuse(nameof(InstanceHolder0022)); }
    internal static class SingletonHolder0443 { internal static object InvokeVirtual(Machine _Machine) => UnnamedTarget.Refuse(nameof(SingletonHolder0443)); }
    internal static class InstanceHolder0746 { internal static IRefreshSwitch InvokeVirtual(object _Owner) => UnnamedTarget.Refuse(nameof(InstanceHolder0746)); }
}
