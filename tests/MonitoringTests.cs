using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MachineServer;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Monitoring.Extranet;
using Obnotec.TISIS.Monitoring.Serialization;
using SolroTro.Client.Discovery;
using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.DataModel;
using SolroTro.ServiceInterface.ServiceProxy;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// Monitoring of remote machines (070) against a machine server on 127.0.0.1: the stand-in
    /// machine server (stubs/MachineServer) with the machine's state (GetMachineInfos) added by the
    /// test, since the stand-in serves the history only.
    /// </summary>
    public class MonitoringTests : IDisposable
    {
        /// <summary>The stand-in machine server, answering the machine's state as well.</summary>
        public class MonitoredMachineServer : MachineService
        {
            public MonitoredMachineServer() : base(new HistoryElementList())
            {
            }

            public MachineInfos GetMachineInfos()
            {
                return new MachineInfos { MachineId = 42, MachineName = "DECO 42", MachineType = MachineInfos.EnumMachineType.SwissNano, FeedOverrideValue = 80 };
            }
        }

        private class InlineThreading : IThreadingManager
        {
            public void RunOnUIThread(Action _Action) => _Action();

            public object ExecuteNetworkAction(Func<object> _Action) => _Action();
        }

        private class LocalNetwork : INetworkManager
        {
            public List<string> GetDiscoveryBroadcastAddresses() => new List<string> { "127.0.0.1" };
            public TRIContinuousDiscoveryClient.EnumNetworkingMode NetworkingMode => default(TRIContinuousDiscoveryClient.EnumNetworkingMode);
            public bool IsLANAvailable => true;
            public bool FlightModeEnabled { get; set; }
        }

        private class HttpProxyFactory : ITCServiceProxyFactory
        {
            public ITCService CreateProxy(EnumServiceType _ServiceType, string _Address)
            {
                var binding = new WSHttpBinding(SecurityMode.None) { ReceiveTimeout = TimeSpan.FromSeconds(5), SendTimeout = TimeSpan.FromSeconds(5) };
                return new ChannelFactory<ITCService>(binding, new EndpointAddress(_Address)).CreateChannel();
            }
        }

        private class MachineManager : IMachineManager
        {
            public MachineList Saved;
            public ObservableCollection<TRIMachine> MachineMonitors { get; set; } = new ObservableCollection<TRIMachine>();
            public void RemoveMachineMonitor(TRIMachine _MachineMonitor) => MachineMonitors.Remove(_MachineMonitor);
            public void AddMachine(TRIMachine _Machine) => MachineMonitors.Add(_Machine);
            public MachineList GetSavedMachineList() => Saved ?? new MachineList();
            public bool SaveMachines(MachineList _Machines) { Saved = _Machines; return true; }
            public TRIMachine AddMachine(string _ServiceUrl, int _MachineId, string _MachineName, MachineInfos.EnumMachineType _MachineType) => throw new NotSupportedException();
        }

        private readonly SoapHost m_Host = new SoapHost { Log = System.IO.TextWriter.Null };
        private readonly string m_Address;

        public MonitoringTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            m_Address = "http://127.0.0.1:" + port + "/";
            m_Host.AddService(m_Address, typeof(ITCService), new MonitoredMachineServer());
            m_Host.Open();
        }

        public void Dispose()
        {
            m_Host.Dispose();
        }

        private TRIMachine NewMachine(string _Address) =>
            new TRIMachine(_Address, 42, "DECO 42", MachineInfos.EnumMachineType.SwissNano, new InlineThreading(), new LocalNetwork(), null, null, new HttpProxyFactory(), EnumServiceType.BasicHttp);

        [Fact]
        public void Connect_ReadsTheMonitoredMachineStateFromTheServer()
        {
            TRIMachine machine = NewMachine(m_Address);

            machine.Connect(TaskScheduler.Default);
            machine.Disconnect();

            Assert.True(machine.IsLANConnected);
            Assert.Equal("DECO 42", machine.CurrentMachineInfos.MachineName);
            Assert.Equal(80, machine.CurrentMachineInfos.FeedOverrideValue);
        }

        [Fact]
        public void Connect_WithNoServerAtTheAddress_LeavesTheMachineOffline()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int unused = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            TRIMachine machine = NewMachine("http://127.0.0.1:" + unused + "/");

            machine.Connect(TaskScheduler.Default);
            machine.Disconnect();

            Assert.False(machine.IsLANConnected);
        }

        [Fact]
        public void DiscoveredServer_IsAddedOnceAndSavedWhenTheServiceStops()
        {
            var manager = new MachineManager();
            var service = new SolroTroDiscoveryService(TaskScheduler.Default);
            service.Initialize(manager, new InlineThreading(), new LocalNetwork(), new HttpProxyFactory(), EnumServiceType.BasicHttp);
            var found = new TRIServerInfos("DECO 42", m_Address, 42);

            service.AddMachine(found);
            service.AddMachine(found);
            service.Stop();

            TRIMachine machine = Assert.Single(manager.MachineMonitors);
            machine.Disconnect();
            Assert.Equal(m_Address, machine.DeviceAddress);
            Machine saved = Assert.Single(manager.Saved.Machines);
            Assert.Equal(m_Address, saved.URL);
            Assert.Equal(42, saved.MachineId);
        }

        [Theory]
        [InlineData("")]
        [InlineData("not base64")]
        public void ExtractAuthToken_GivesNoUserForATokenItCannotRead(string _Token)
        {
            var service = new SolroTroExtranetService(null, null, null, null);

            Assert.Equal(string.Empty, service.ExtractAuthToken(_Token));
        }
    }
}
