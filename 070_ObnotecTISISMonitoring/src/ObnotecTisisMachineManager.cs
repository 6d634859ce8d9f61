/*
 * Declares three contracts: network state and discovery broadcast addresses, running work on the
 * UI thread or as a network action, and an observable set of monitored machines that can be added,
 * removed, saved and reloaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LanbeNor.Client;
using Obnotec.TISIS.Monitoring.Serialization;
using SolroTro.Client;
using SolroTro.Client.Discovery;
using SolroTro.Extranet.ServiceInterface;
using SolroTro.ServiceInterface;

namespace Obnotec.TISIS.Monitoring
{
    public interface INetworkManager
    {
        List<string> GetDiscoveryBroadcastAddresses();
        TRIContinuousDiscoveryClient.EnumNetworkingMode NetworkingMode { get; }
        bool IsLANAvailable { get; }
        bool FlightModeEnabled { get; set; }
    }

    public interface IThreadingManager
    {
        void RunOnUIThread(Action _Action);

        /// <summary>
        /// Returns the delegate's result as object, so callers must cast it back to the type their
        /// action produced.
        /// </summary>
        object ExecuteNetworkAction(Func<object> _Action);
    }

    public interface IMachineManager
    {
        ObservableCollection<TRIMachine> MachineMonitors { get; set; }
        void RemoveMachineMonitor(TRIMachine _MachineMonitor);
        void AddMachine(TRIMachine _Machine);

        MachineList GetSavedMachineList();

        bool SaveMachines(MachineList _Machines);

        /// <summary>
        /// Unlike the other overload, takes the service URL, id, name and type instead of a machine
        /// object, and returns a machine.
        /// </summary>
        TRIMachine AddMachine(string _ServiceUrl, int _MachineId, string _MachineName, SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType);
    }
}
