// The update notification service asks the main view model for the connected machine's update state
// (MachineService.ConnectedMachine): the machine the monitoring has selected, whether an update is
// scheduled on it, and the requests to show the schedule and to update it later. The store's product
// lists its releases as Release.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private MachineUpdateService m_MachineService;

        /// <summary>The update state of the machine the monitoring has selected.</summary>
        public MachineUpdateService MachineService
        {
            get
            {
                if (m_MachineService == null)
                {
                    m_MachineService = new MachineUpdateService(this);
                }
                return m_MachineService;
            }
        }
    }

    /// <summary>The connected machine as the update service sees it.</summary>
    public class MachineUpdateService
    {
        private readonly MainViewModel m_MainViewModel;
        private readonly ConnectedMachineUpdate m_ConnectedMachine = new ConnectedMachineUpdate();

        public MachineUpdateService(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        /// <summary>The selected machine with its update state.</summary>
        public ConnectedMachineUpdate ConnectedMachine
        {
            get
            {
                m_ConnectedMachine.Machine = m_MainViewModel.SelectedMachine;
                return m_ConnectedMachine;
            }
        }
    }

    /// <summary>A machine's connection and the update requests made for it.</summary>
    public class ConnectedMachineUpdate : INotifyPropertyChanged
    {
        private bool m_IsUpdateScheduled;
        private bool m_IsUpdateScheduleShown;
        private bool m_UpdateLater;

        /// <summary>The machine (null when none is selected).</summary>
        public TRIMachine Machine { get; set; }

        /// <summary>The machine is connected.</summary>
        public bool IsConnected
        {
            get { return Machine != null && Machine.IsConnected; }
        }

        /// <summary>An update is scheduled on the machine.</summary>
        public bool IsUpdateScheduled
        {
            get { return m_IsUpdateScheduled; }
            set { m_IsUpdateScheduled = value; OnPropertyChanged(); }
        }

        /// <summary>The update schedule is shown.</summary>
        public bool IsUpdateScheduleShown
        {
            get { return m_IsUpdateScheduleShown; }
        }

        /// <summary>The update is left for later.</summary>
        public bool UpdateLater
        {
            get { return m_UpdateLater; }
        }

        public void ShowUpdateSchedule(bool _Show)
        {
            m_IsUpdateScheduleShown = _Show;
            OnPropertyChanged(nameof(IsUpdateScheduleShown));
        }

        public void SetUpdateLater(bool _Later)
        {
            m_UpdateLater = _Later;
            OnPropertyChanged(nameof(UpdateLater));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}

namespace Obnotec.TISIS.WebServices.ObnotecStore.Data
{
    public partial class Product
    {
        /// <summary>The product's releases (<see cref="Releases"/>).</summary>
        public ObservableCollection<Release> Release
        {
            get { return Releases; }
        }
    }
}
