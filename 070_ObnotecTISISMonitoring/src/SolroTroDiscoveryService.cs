/*
 * Keeps a machine manager in step with machines saved earlier and machines found on the network.
 * Start first rebuilds machines from the saved list, skipping device types already present, and
 * starts each on the scheduler; it then opens one discovery client per local IPv4 address and
 * rebuilds these clients whenever the network address changes. Each detected server goes through
 * AddMachine, which, under a lock, builds and starts a machine and replaces existing machines of
 * the same device type through the threading manager. Stop detaches and disposes the discovery
 * clients and then saves every machine that has Infos back through the machine manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Obnotec.TISIS.Service;
using SolroTro.Client.Discovery;
using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.DataModel;
using LanbeNor.Client;
using static SolroTro.Client.Discovery.TRIContinuousDiscoveryClient;

namespace Obnotec.TISIS.Monitoring
{
    public partial class SolroTroDiscoveryService : IService
    {
        /// <summary>
        /// Serializes AddMachine so that its duplicate checks and the remove-then-add swap for one
        /// device run as one step when several discovery clients report servers.
        /// </summary>
        protected object DiscoveryClientLock = new object();
        /// <summary>
        /// Holds one discovery client per local IPv4 address. The list is emptied and refilled on
        /// every network address change.
        /// </summary>
        List<TRIContinuousDiscoveryClient> AllDiscoveries;

        IMachineManager MachineManager;
        SolroTro.ServiceInterface.EnumServiceType ServiceType;
        IThreadingManager ThreadingManager;

        INetworkManager NetworkManager;
        SolroTro.ServiceInterface.ServiceProxy.ITCServiceProxyFactory ServiceProxyFactory;

        ICameraViewControlFactory CameraViewControlFactory;
        LanbeNor.Client.NetWorkFactory.ICameraBindingFactory CameraBindingFactory;

        TaskScheduler TaskScheduler;

        /// <summary>
        /// When no scheduler is given, the constructor must run on a thread with a synchronization
        /// context, because FromCurrentSynchronizationContext throws otherwise.
        /// </summary>
        public SolroTroDiscoveryService(TaskScheduler _TaskScheduler = null)
        {
            if (_TaskScheduler == null)
                TaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            else
                TaskScheduler = _TaskScheduler;

            AllDiscoveries = new List<TRIContinuousDiscoveryClient>();
        }

        /// <summary>
        /// Sets everything the shorter overload sets, plus the two camera factories. If only the
        /// shorter overload is called, both camera factories stay null and are passed as null to
        /// TRIMachine.Create.
        /// </summary>
        public void Initialize(IMachineManager _MachineManager, IThreadingManager _ThreadingManager, ICameraViewControlFactory _CameraViewControlFactory, LanbeNor.Client.NetWorkFactory.ICameraBindingFactory _CameraBindingFactory, INetworkManager _NetworkManager, SolroTro.ServiceInterface.ServiceProxy.ITCServiceProxyFactory _ServiceProxyFactory, SolroTro.ServiceInterface.EnumServiceType _ServiceType = SolroTro.ServiceInterface.EnumServiceType.PackageData)
        {
            this.Initialize(_MachineManager, _ThreadingManager, _NetworkManager, _ServiceProxyFactory, _ServiceType);

            this.CameraViewControlFactory = _CameraViewControlFactory;
            this.CameraBindingFactory = _CameraBindingFactory;
        }

        public void Initialize(IMachineManager _MachineManager, IThreadingManager _ThreadingManager, INetworkManager _NetworkManager, SolroTro.ServiceInterface.ServiceProxy.ITCServiceProxyFactory _ServiceProxyFactory, SolroTro.ServiceInterface.EnumServiceType _ServiceType = SolroTro.ServiceInterface.EnumServiceType.PackageData)
        {
            this.MachineManager = _MachineManager;
            this.ThreadingManager = _ThreadingManager;
            this.ServiceType = _ServiceType;
            this.ServiceProxyFactory = _ServiceProxyFactory;

            this.NetworkManager = _NetworkManager;
        }

        public void Start()
        {
            try
            {
                // Restores machines from the saved list before any discovery client exists.
                foreach (var l_SolroTroMachine in this.MachineManager.GetSerializedMachines().Machines)
                {
                    var l_RemoteMachine = l_SolroTroMachine;

                    // Matches on device type alone. For example, a saved entry with device type 3
                    // is skipped if the manager already holds any machine of type 3, whatever its
                    // address.
                    if (this.MachineManager.Machines.Any(machine => machine.DeviceType == l_RemoteMachine.deviceType))
                        continue;

                    TRIMachine l_TRIMachine = TRIMachine.Create(l_SolroTroMachine.ipAddress, l_SolroTroMachine.deviceType, l_SolroTroMachine.name, l_SolroTroMachine.machineType, ThreadingManager, NetworkManager, CameraViewControlFactory, CameraBindingFactory, ServiceProxyFactory, ServiceType);


                    // Overwrites Infos with the saved values, so the saved deviceType becomes the
                    // MachineId.
                    l_TRIMachine.Infos = new MachineInfos()
                    {
                        MachineId = l_SolroTroMachine.deviceType,
                        MachineName = l_SolroTroMachine.name,
                        MachineType = l_SolroTroMachine.machineType
                    };


                    // Starting runs on the scheduler, while the machine is added to the manager at
                    // once without waiting for the start.
                    Task l_Task = new TaskFactory(TaskScheduler).StartNew(() =>
                    {
                        try
                        {
                            var bSuccess = l_TRIMachine.StartMachineAsync(TaskScheduler);
                        }
                        catch (Exception e)
                        {

                        }
                    });

                    MachineManager.AddMachine(l_TRIMachine);
                }

            }
            catch (Exception e)
            {

            }

            // Runs after the restore, so the duplicate checks in AddMachine already see the
            // restored machines.
            InitializeDiscoveries();

            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(OnNetworkChangedEvent);

        }

        private void InitializeDiscoveries()
        {
            // Iterates over a copy, because removing items from the list while enumerating it
            // directly would throw.
            foreach (var l_Discovery in AllDiscoveries.ToList())
            {
                l_Discovery.Dispose();

                bool bSuccess = AllDiscoveries.Remove(l_Discovery);

            }

            // Without any IPv4 address, the list stays empty and no server is detected until the
            // network address changes.
            if (NetworkManager.HasIpV4Addresses)
            {
                foreach (var l_AddressStr in NetworkManager.AllIpV4AddressesStr)
                {
                    var l_Discovery = TRIDiscoveryFactory.Create(l_AddressStr, NetworkManager.DiscoveryPort);

                    l_Discovery.ServerDetected += this.TriDiscovery_ThreeGServerDetected;

                    l_Discovery.Initialize(5000);

                    AllDiscoveries.Add(l_Discovery);
                }
            }
        }

        /// <summary>
        /// Raised by the system on address changes. The handler rebuilds every discovery client so
        /// that each one is bound to a current address.
        /// </summary>
        private void OnNetworkChangedEvent(object sender, EventArgs e)
        {
            this.InitializeDiscoveries();
        }

        public void Stop()
        {
            // Unsubscribes before disposing, so a late detection cannot add machines during
            // shutdown.
            foreach (var l_Discovery in AllDiscoveries)
            {
                l_Discovery.ServerDetected -= this.TriDiscovery_ThreeGServerDetected;
                l_Discovery.Dispose();
            }

            try
            {
                Obnotec.TISIS.Monitoring.Serialization.MachineList machineList_lcl = new Serialization.MachineList();

                // Takes a snapshot of the machine collection and saves one entry per machine.
                // Machines whose Infos is null are left out of the saved list.
                foreach (var l_Machine in this.MachineManager.Machines.ToList())
                {
                    if (l_Machine.Infos != null)
                    {
                        machineList_lcl.Machines.Add(new Serialization.Machine()
                        {
                            MachineId = l_Machine.Infos.DeviceType,
                            Name = l_Machine.Infos.DeviceName,
                            URL = l_Machine.DeviceAddress,
                            Type = l_Machine.Infos.MachineType
                        });
                    }
                }

                bool bSuccess = this.MachineManager.SerializeMachines(machineList_lcl);
            }
            catch (Exception e)
            {

            }

        }

        void TriDiscovery_ThreeGServerDetected(object sender, ServerDetectedEventArgs e)
        {
            // Forwards every detected server to AddMachine, which decides whether the server
            // becomes a machine.
            this.AddMachine(e.Infos);
        }

        public void AddMachine(SolroTro.Client.Discovery.TRIServerInfos _Infos)
        {
            lock (DiscoveryClientLock)
            {
                // Ignores a server whose address and device type both match an existing machine.
                if (this.MachineManager.Machines.Any(machine => machine.DeviceAddress == _Infos.DeviceAddress && machine.DeviceType == (int)_Infos.DeviceType))
                    return;

                if (_Infos.DeviceType == SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.Unknown)
                    return;

                try
                {
                    // The machine type is always Unknown here, because the detected Infos supply
                    // only an address, a device type and a name.
                    TRIMachine l_TRIMachine = TRIMachine.Create(_Infos.DeviceAddress, (int)_Infos.DeviceType, _Infos.DeviceName, SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.Unknown, ThreadingManager, NetworkManager, CameraViewControlFactory, CameraBindingFactory, ServiceProxyFactory, ServiceType);

                    // A running machine of the same device type wins, and the new machine is
                    // dropped without being started. If a type-3 device reappears at a new address
                    // while its old machine is stopped, the old machine is replaced.
                    if (this.MachineManager.Machines.Any(machine => machine.DeviceType == l_TRIMachine.DeviceType && machine.IsRunning))
                        return;

                    l_TRIMachine.StartMachineAsync(TaskScheduler);

                    // Removes every machine of this device type before adding the new one, so the
                    // manager keeps at most one machine per type from this path. Both changes go
                    // through the threading manager.
                    foreach (var l_Machine in this.MachineManager.Machines.Where(machine => machine.DeviceType == l_TRIMachine.DeviceType).ToList())
                    {
                        TRIMachine lfd_TRIMachine = l_Machine;
                        this.ThreadingManager.Invoke(() =>
                        {
                            this.MachineManager.RemoveMachine(lfd_TRIMachine);
                        });
                    }

                    this.ThreadingManager.Invoke(() =>
                    {
                        this.MachineManager.AddMachine(l_TRIMachine);
                    });
                }
                catch (Exception e)
                {
                }
            }
        }
    }
}
