// The screen's view model, written from its callers (App.OnStartup, MainWindow, AboutWindow,
// ViewInitializer, the extranet service): settings, display mode, views and services, the help
// searcher and the network status, and the machine and threading managers the monitoring services
// (070) work against, as the main program's view model (027 MainViewModel) implements them.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Monitoring.Serialization;
using Obnotec.TISIS.Services.SolroTro;
using Obnotec.TISIS.Services.SolroTro.ProxyFactory;
using IService = Obnotec.TISIS.Service.IService;

namespace Obnotec.TISIS.Screen
{
    public class MainViewModel : INotifyPropertyChanged, IDisposable, IMachineManager, IThreadingManager
    {
        private SettingsViewModel m_Settings;
        private DisplayModeViewModel m_DisplayModeEntry;
        private IView m_SelectedView;
        private ObservableCollection<TRIMachine> m_MachineMonitors = new ObservableCollection<TRIMachine>();

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler RequestAboutDialog;

        public event EventHandler RequestSettingsDialog;

        public event EventHandler<HelpRequestEventArgs> RequestFullHelp;

        public ObservableCollection<IView> Views { get; } = new ObservableCollection<IView>();

        public ObservableCollection<IService> Services { get; } = new ObservableCollection<IService>();

        /// <summary>Network status of this computer (027 NetworkManager).</summary>
        public NetworkManager StatusManager { get; private set; }

        public HelpManager HelpSearcher { get; private set; }

        public SettingsViewModel Settings
        {
            get { return m_Settings; }
            set
            {
                m_Settings = value;
                OnPropertyChanged();
            }
        }

        public DisplayModeViewModel DisplayModeEntry
        {
            get { return m_DisplayModeEntry; }
            set
            {
                m_DisplayModeEntry = value;
                OnPropertyChanged();
            }
        }

        public IView SelectedView
        {
            get { return m_SelectedView; }
            set
            {
                m_SelectedView = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Takes the shared network status and help searcher.</summary>
        public void Initialize()
        {
            StatusManager = ServiceLocator.GetStatusManager();
            HelpSearcher = ServiceLocator.GetHelpSearcher();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>Closes the connections of the monitored machines.</summary>
        public void Dispose()
        {
            foreach (TRIMachine machine in MachineMonitors)
            {
                machine.CloseTRIServer();
            }
        }

        #region IMachineManager

        public ObservableCollection<TRIMachine> MachineMonitors
        {
            get { return m_MachineMonitors; }
            set
            {
                m_MachineMonitors = value;
                OnPropertyChanged();
            }
        }

        public void RemoveMachineMonitor(TRIMachine _MachineMonitor)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                if (_MachineMonitor == null)
                    return;
                MachineMonitors.Remove(_MachineMonitor);
                _MachineMonitor.CloseTRIServer();
            }));
        }

        /// <summary>Adds the machine to the monitored machines, on the user-interface thread.</summary>
        public void AddMachine(TRIMachine _Machine)
        {
            RunOnUIThread(() => MachineMonitors.Add(_Machine));
        }

        /// <summary>The saved machine list; empty when the monitoring file does not exist.</summary>
        public MachineList GetSavedMachineList()
        {
            string path = PathManager.InstanceOf[EnumConfigurationPath.MachineMonitoringPath];
            if (!File.Exists(path))
                return new MachineList();
            using (StreamReader reader = new StreamReader(path))
            {
                return (MachineList)new XmlSerializer(typeof(MachineList)).Deserialize(reader);
            }
        }

        public bool SaveMachines(MachineList _Machines)
        {
            using (StreamWriter writer = new StreamWriter(PathManager.InstanceOf[EnumConfigurationPath.MachineMonitoringPath]))
            {
                new XmlSerializer(typeof(MachineList)).Serialize(writer, _Machines);
            }
            return true;
        }

        public TRIMachine AddMachine(string _ServiceUrl, int _MachineId, string _MachineName, SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType)
        {
            TRIMachine machine = TRIMachine.Create(_ServiceUrl, _MachineId, _MachineName, _MachineType, this, StatusManager, new LanbeNor.Client.Controls.CameraViewControlFactory(), new LanbeNor.Client.Controls.NetWorkFactory.CameraBindingFactory(), new TRIServiceProxyFactory(), SolroTro.ServiceInterface.EnumServiceType.HttpClient);
            machine.MachineInfos = new SolroTro.ServiceInterface.DataModel.MachineInfos()
            {
                MachineId = _MachineId,
                Name = _MachineName,
                Type = _MachineType
            };
            AddMachine(machine);
            return machine;
        }

        #endregion IMachineManager

        #region IThreadingManager

        public void RunOnUIThread(Action _Action)
        {
            if (Application.Current != null)
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Render, _Action);
        }

        public object ExecuteNetworkAction(Func<object> _Action)
        {
            return _Action();
        }

        #endregion IThreadingManager
    }
}
