using System;
using System.Collections.Generic;
using SolroTro.ServiceInterface.DataModel;
using File = SolroTro.ServiceInterface.DataModel.File;

namespace Obnotec.TISIS.Monitoring
{
    /// <summary>
    /// The names the main program's monitoring views give a machine's information, type and
    /// favourite flag, its history (GetHistoryElements), its parts (GetAllParts) and reading a
    /// part's file (GetFile).
    /// </summary>
    public partial class TRIMachine
    {
        /// <summary>The machine information the server last sent (<see cref="CurrentMachineInfos"/>).</summary>
        public MachineInfos MachineInfo
        {
            get { return CurrentMachineInfos; }
        }

        /// <summary>The machine information the server last sent, as the transfer steps name it (null before the first answer).</summary>
        public MachineInfos Machine
        {
            get { return CurrentMachineInfos; }
        }

        /// <summary>The machine type: from the server's information, else from the discovery.</summary>
        public MachineInfos.EnumMachineType Type
        {
            get { return CurrentMachineInfos != null ? CurrentMachineInfos.MachineType : DiscoveryMachineType; }
        }

        /// <summary>The favourite (star) flag (<see cref="IsFavorite"/>).</summary>
        public bool IsStar
        {
            get { return IsFavorite; }
            set { IsFavorite = value; OnPropertyChanged(); }
        }

        public bool Favorite
        {
            get { return IsFavorite; }
            set { IsFavorite = value; OnPropertyChanged(); }
        }

        /// <summary>Machines kept in the favourites (default) group: the favourite flag.</summary>
        public bool IsDefaultGroup
        {
            get { return IsFavorite; }
            set { IsFavorite = value; OnPropertyChanged(); }
        }

        public List<IHistoryElement> RetreiveElements(long _Count)
        {
            return GetHistoryElements(_Count);
        }

        public List<IHistoryElement> RetreiveAllInTimePeriod(DateTime _From, DateTime _To)
        {
            return GetHistoryElements(_From, _To);
        }

        public PartList GetParts()
        {
            return GetAllParts();
        }

        public File ReadFile(FileReference _FileReference)
        {
            return GetFile(_FileReference);
        }

        /// <summary>The machine's current alarms (from the server's machine information).</summary>
        public IList<Alarm> Alarms
        {
            get { return CurrentMachineInfos != null ? CurrentMachineInfos.Alarms : new List<Alarm>(); }
        }
    }
}

namespace Obnotec.TISIS.Monitoring
{
    using System;
    using SolroTro.ServiceInterface.DataModel;

    /// <summary>
    /// The machine's service as the main program's machine list and plant menu name it: the state
    /// its service last sent, its address, port and machine number, and the connection state.
    /// </summary>
    public partial class TRIMachine
    {
        /// <summary>The state the machine's service last sent; null before the first information.</summary>
        public TRIMachineService CurrentService
        {
            get { return CurrentMachineInfos != null ? new TRIMachineService(CurrentMachineInfos) : null; }
        }

        /// <summary>Connection state (raised with IsConnected).</summary>
        public bool State
        {
            get { return IsConnected; }
        }

        /// <summary>Host of the service URL.</summary>
        public string ServiceIP
        {
            get { return new Uri(ServerURL).Host; }
        }

        /// <summary>Port of the service URL.</summary>
        public string ServicePort
        {
            get { return new Uri(ServerURL).Port.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>The machine's name: from the server's information, else from the discovery.</summary>
        public string MachineName
        {
            get { return CurrentMachineInfos != null && CurrentMachineInfos.MachineName != null ? CurrentMachineInfos.MachineName : DiscoveryMachineName; }
        }

        private string m_NameForSave;

        /// <summary>The name the user gave the machine, kept until the machine list is saved.</summary>
        public string NameForSave
        {
            get { return m_NameForSave; }
        }

        /// <summary>Stages a new name for the machine; the machine is renamed when the list is saved.</summary>
        public void SetNameForSave(string _Name)
        {
            m_NameForSave = _Name;
            OnPropertyChanged(nameof(NameForSave));
        }

        /// <summary>The machine number (<see cref="MachineId"/>) as text.</summary>
        public string MachineNr
        {
            get { return MachineId.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }
    }

    /// <summary>One machine service's state: name, light status and production.</summary>
    public class TRIMachineService
    {
        private readonly MachineInfos m_Infos;

        public TRIMachineService(MachineInfos _Infos)
        {
            m_Infos = _Infos;
        }

        public string Name
        {
            get { return m_Infos.MachineName; }
        }

        public SolroTro.ServiceInterface.DataModel.EnumLightStatus LightStatus
        {
            get { return m_Infos.LightStatus; }
        }

        public PartProductionInfos PartProductionInfos
        {
            get { return m_Infos.ProductionInfos; }
        }
    }
}
