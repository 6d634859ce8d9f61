using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using LanbeNor.Client;
using LanbeNor.Client.NetWorkFactory;
using LanbeNor.Client.SubCam;
using Obnotec.TISIS.Monitoring.Diagnostic;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.PTO.Parser;
using Obnotec.DNCLib.Part.PTO.Writer;
using SolroTro.Client.Discovery;
using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.DataModel;
using SolroTro.ServiceInterface.DataModel.Diagnostic;
using SolroTro.ServiceInterface.ServiceProxy;
using File = SolroTro.ServiceInterface.DataModel.File;
using PartInfos = Obnotec.DNCLib.Part.Data.PartInfos;

namespace Obnotec.TISIS.Monitoring
{
    /// <summary>
    /// Members the monitoring services use on a monitored machine: the discovery and extranet
    /// services know a machine by its device (machine id), address (server URL) and infos.
    /// </summary>
    public partial class TRIMachine
    {
        public static TRIMachine Create(string _ServerURL, int _MachineId, string _DiscoveryMachineName, MachineInfos.EnumMachineType _DiscoveryMachineType, IThreadingManager _ThreadingManager, INetworkManager _NetworkManager, ICameraViewControlFactory _CameraViewControlFactory, ICameraBindingFactory _CameraBindingFactory, ITCServiceProxyFactory _ServiceProxyFactory, EnumServiceType _ServiceType)
        {
            return new TRIMachine(_ServerURL, _MachineId, _DiscoveryMachineName, _DiscoveryMachineType, _ThreadingManager, _NetworkManager, _CameraViewControlFactory, _CameraBindingFactory, _ServiceProxyFactory, _ServiceType);
        }

        public int DeviceType => MachineId;

        public string DeviceAddress => ServerURL;

        public MachineInfos Infos
        {
            get { return CurrentMachineInfos; }
            set { CurrentMachineInfos = value; }
        }

        public bool IsRunning => IsConnected;

        public bool IsExtranetOnline
        {
            get { return IsExtranetConnected; }
            set { IsExtranetConnected = value; }
        }

        /// <summary>Machines the extranet service added (see IMachineManager.AddTRIMachine).</summary>
        public bool IsExtranetMachine => DiscoveryMachineName != null && DiscoveryMachineName.StartsWith(MonitoringNames.ExtranetMachinePrefix, StringComparison.Ordinal);

        public void SetInfo(MachineInfos _MachineInfos)
        {
            CurrentMachineInfos = _MachineInfos;
        }

        public bool StartMachineAsync(System.Threading.Tasks.TaskScheduler _TaskScheduler)
        {
            Connect(_TaskScheduler);
            return true;
        }
    }

    /// <summary>Waits for actions run through the threading manager.</summary>
    public static class ThreadingTools
    {
        /// <summary>Runs the function on the user-interface thread and waits for its result.</summary>
        public static object WaitForUIActionDo(IThreadingManager _ThreadingManager, Func<object> _Function)
        {
            object result = null;
            Exception error = null;
            using (var done = new ManualResetEventSlim(false))
            {
                _ThreadingManager.RunOnUIThread(() =>
                {
                    try
                    {
                        result = _Function();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
            {
                throw error;
            }
            return result;
        }
    }

    /// <summary>Light of the camera client's status lamp.</summary>
    public enum EnumLightStatus
    {
        OFF,
        ON
    }

    /// <summary>The monitoring's log.</summary>
    public static class Diag
    {
        public static class LogManager
        {
            public static void Log(string _Message) => Trace.WriteLine(_Message, "Monitoring");
        }
    }

    /// <summary>Discovery clients of the monitoring; the port is DiscoverySettings.Port (104).</summary>
    public static class TRIDiscoveryFactory
    {
        public static TRIContinuousDiscoveryClient Create(string _BroadcastAddress, int _Port)
        {
            DiscoverySettings.Port = _Port;
            return new TRIContinuousDiscoveryClient(_BroadcastAddress);
        }
    }

    public static class MonitoringNames
    {
        public const string ExtranetMachinePrefix = "AdHoc_";

        extension(IMachineManager _Manager)
        {
            public System.Collections.ObjectModel.ObservableCollection<TRIMachine> Machines => _Manager.MachineMonitors;

            public Serialization.MachineList GetSerializedMachines() => _Manager.GetSavedMachineList();

            public bool SerializeMachines(Serialization.MachineList _Machines) => _Manager.SaveMachines(_Machines);

            public void RemoveMachine(TRIMachine _Machine) => _Manager.RemoveMachineMonitor(_Machine);

            /// <summary>Adds a machine the extranet lists, at its address and port, named prefix + id.</summary>
            public TRIMachine AddTRIMachine(string _NamePrefix, int _MachineId, string _IpAddress, int _Port)
                => _Manager.AddMachine("http://" + _IpAddress + ":" + _Port + "/", _MachineId, _NamePrefix + _MachineId, MachineInfos.EnumMachineType.Unknown);
        }

        extension(IThreadingManager _ThreadingManager)
        {
            public object ExecuteBlockingUiFunction(Func<object> _Function) => ThreadingTools.WaitForUIActionDo(_ThreadingManager, _Function);

            public void Invoke(Action _Action) => _ThreadingManager.RunOnUIThread(_Action);
        }

        extension(INetworkManager _NetworkManager)
        {
            public bool IsOffline => _NetworkManager.FlightModeEnabled || !_NetworkManager.IsLANAvailable;

            public bool IsViewerOffline => _NetworkManager.FlightModeEnabled;

            /// <summary>True when the network lets the viewer reach the machines.</summary>
            public bool ExtranetConfig => _NetworkManager.IsLANAvailable;

            public bool HasIpV4Addresses => _NetworkManager.GetDiscoveryBroadcastAddresses().Count > 0;

            public List<string> AllIpV4AddressesStr => _NetworkManager.GetDiscoveryBroadcastAddresses();

            public int DiscoveryPort => DiscoverySettings.Port;
        }

        extension(Serialization.Machine _Machine)
        {
            public int deviceType => _Machine.MachineId;
            public string name => _Machine.Name;
            public string ipAddress => _Machine.URL;
            public MachineInfos.EnumMachineType machineType => _Machine.Type;
        }

        extension(TRIServerInfos _Infos)
        {
            public string DeviceAddress => _Infos.URL;
            public string DeviceName => _Infos.Name;
            public MachineInfos.EnumMachineType DeviceType => (MachineInfos.EnumMachineType)_Infos.MachineId;
        }

        extension(TRIContinuousDiscoveryClient _Client)
        {
            public void Initialize(int _PollingTime) => _Client.StartDiscovery(_PollingTime);

            public void Dispose() => _Client.StopDiscovery();
        }

        extension(MachineInfos _Infos)
        {
            public int ID { get => _Infos.MachineId; set => _Infos.MachineId = value; }
            public string Discovery_MachineName { get => _Infos.MachineName; set => _Infos.MachineName = value; }
            public MachineInfos.EnumMachineType Discovery_MachineType { get => _Infos.MachineType; set => _Infos.MachineType = value; }
            public PartProductionInfos PartProductionInfos { get => _Infos.ProductionInfos; set => _Infos.ProductionInfos = value; }
            public int DeviceType => _Infos.MachineId;
            public string DeviceName => _Infos.MachineName;
        }

        extension(Part _Part)
        {
            public long ID => _Part.PartID;
            public string Description { get => _Part.Name; set => _Part.Name = value; }
            public string Remark { get => _Part.Remarks; set => _Part.Remarks = value; }
            public double CylinderDiameter { get => _Part.Diameter; set => _Part.Diameter = value; }
            public long LastModification { get => _Part.ModifiedTimeStamp; set => _Part.ModifiedTimeStamp = value; }
            public IList<FileReference> InfoFiles { get => _Part.PartInfoFiles; set => _Part.PartInfoFiles = value; }
            public IList<FileReference> Images { get => _Part.PartSetupFiles; set => _Part.PartSetupFiles = value; }
        }

        extension(FileReference _Reference)
        {
            public long ID => _Reference.FileID;
            public EnumFileType Type => _Reference.FileType;
        }

        extension(File _File)
        {
            public long ID => _File.FileID;
            public EnumFileType Type { get => _File.FileType; set => _File.FileType = value; }
            public long DynamicRef0 { get => _File.FileID; set => _File.FileID = value; }
            public string Base64Binary => _File.Base64File;
            public byte[] Binary
            {
                get => _File.Base64File == null ? null : Convert.FromBase64String(_File.Base64File);
                set => _File.Base64File = value == null ? null : Convert.ToBase64String(value);
            }
        }

        extension(DiagnosticInfos _Infos)
        {
            public IList<AxisDiagnostic> Axis => _Infos.Axes;
        }

        extension(DiagnosticChannel _Channel)
        {
            public int Type { get => _Channel.ChannelNumber; set => _Channel.ChannelNumber = value; }
        }

        extension(AxisDiagnostic _Axis)
        {
            public string Type => _Axis.Name;
            public int ActualLoad { get => _Axis.LoadMeter; set => _Axis.LoadMeter = value; }
            public int ActualPosition { get => _Axis.DistanceTravel; set => _Axis.DistanceTravel = value; }
        }

        extension(SpindleDiagnostic _Spindle)
        {
            public string Type => _Spindle.Name;
            public int ActualSpeed { get => _Spindle.Speed; set => _Spindle.Speed = value; }
            public int ActualLoad { get => _Spindle.Load; set => _Spindle.Load = value; }
            public int ActualPosition { get => _Spindle.RevolutionNumber; set => _Spindle.RevolutionNumber = value; }
        }

        extension(PartInfos _Infos)
        {
            public string PartClient => _Infos.Customer;
            public string PartMaterial => _Infos.Material;
            public double PartWPTDiameter => _Infos.Diameter;
            public string PartRemarks => _Infos.Other;
            /// <summary>Id of the part on the machine server.</summary>
            public long PartFileID => _Infos.ConnectivityPart;
            public void SetFileID(long _PartID) => _Infos.ConnectivityPart = _PartID;
        }

        extension(PartFile _File)
        {
            public PartInfos GetInfoChild() => _File.Informations;
            public System.Collections.ObjectModel.ObservableCollection<Program> GetProgramChild() => _File.Programs;
            public Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase GetWriter() => Obnotec.DNCLib.Part.ISO.Writer.DNCWriterFactory.GetWriterForFile(_File);
        }

        extension(Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase _Writer)
        {
            public string SerializeFile(PartFile _File, Program _Program) => _Writer.WriteToString(_File, _Program);
        }

        extension(PTOParser _Parser)
        {
            public PartFile ParseFile(string _Content) => _Parser.ParseString(_Content);

            public static byte[] SerializePTOFile(PartFile _File) => System.Text.Encoding.UTF8.GetBytes(new PTOWriterBase().WriteToString(_File));
        }

        extension(MainClient _Client)
        {
            /// <summary>Id of this camera client, the prefix of its cameras' ids.</summary>
            public string SpawnId => RuntimeHelpers.GetHashCode(_Client).ToString("X8") + "_";

            /// <summary>The status lamp: on when a camera's light is on; OFF switches every light off.</summary>
            public EnumLightStatus Status1Info
            {
                get => _Client.Subscribers.Any(s => s.Light) ? EnumLightStatus.ON : EnumLightStatus.OFF;
                set
                {
                    foreach (Subscriber subscriber in _Client.Subscribers)
                    {
                        subscriber.Light = value != EnumLightStatus.OFF;
                    }
                }
            }
        }

        extension(Obnotec.DNCLib.ArticleCatalog.Data.ToolArticleCatalog _Catalog)
        {
            public Obnotec.DNCLib.ArticleCatalog.Writer.DNCWriterBase GetCatalogWriter() => Obnotec.DNCLib.ArticleCatalog.Writer.DNCWriterFactory.GetWriterForFile(_Catalog);

            /// <summary>The articles the catalog file lists.</summary>
            public IEnumerable<Obnotec.DNCLib.ArticleCatalog.Data.GenericToolArticle> GetHeaders() => _Catalog.MachineToolArticles;
        }
    }

    /// <summary>Writes article catalogs in the CNC's tool support format.</summary>
    public static class ArticleCatalogParser
    {
        public static string SerializeDNCCatalog(Obnotec.DNCLib.ArticleCatalog.Writer.DNCWriterBase _Writer, Obnotec.DNCLib.ArticleCatalog.Data.ToolArticleCatalog _Catalog, IEnumerable<Obnotec.DNCLib.ArticleCatalog.Data.GenericToolArticle> _Articles)
            => _Writer.WriteToolSupportFile(_Catalog, _Articles);
    }
}
