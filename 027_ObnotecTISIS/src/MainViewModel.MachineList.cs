/*
 * Keeps the list of monitored machines as XML at the configured machine-monitoring path, creates
 * TRIMachine objects and picks the one whose id matches the current settings as the local monitor,
 * and loads support data. AddMachine defers the change subscription through the UI dispatcher, and
 * Machine_PropertyChanged then sets LocalMachineMonitor when a matching machine reports its
 * NCController. InitializeToolSupport reads the tool-support packages under the network manager's
 * machine path, builds the per-machine support collections, activates templates, registers each
 * support file for translation, then initializes measure points. Most properties store a backing
 * field and raise a change notification by name for binding.
 */
namespace Obnotec.TISIS
{
    using global::TISIS.CAM;
    using global::TISIS.MachineBackend;
    using global::TISIS.ManagePackages.Controls;
    using global::TISIS.TspkManager;
    using Localization.Data;
    using Localization.Grammatical;
    using Modularit.Controls;
    using Monitoring;
    using Monitoring.NativeObjects;
    using Monitoring.Serialization;
    using Monitoring.Synchronisation;
    using Package.Model;
    using PreventiveMaintenance.Resources;
    using Service;
    using Services.Focas;
    using Services.SolroTro;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows;
    using System.Windows.Threading;
    using System.Xml.Serialization;
    using Obnotec.TISIS.Common;
    using Obnotec.TISIS.Common.Controls;
    using Obnotec.TISIS.Controls.SupportManagement;
    using Obnotec.TISIS.Localization;
    using Obnotec.TISIS.Monitoring.Alarms;
    using Obnotec.TISIS.Package.Model;
    using Obnotec.TISIS.Service;
    using Obnotec.TISIS.Weighing;

    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, global::Obnotec.TISIS.Monitoring.IMachineManager, global::Obnotec.TISIS.Monitoring.IThreadingManager
    {
        /// <summary>
        /// Returns a new, empty MachineList when the file does not exist; otherwise the
        /// deserialized list, with the reader closed before any deserialization exception
        /// propagates to the caller.
        /// </summary>
        public MachineList GetSavedMachineList()
        {
            MachineList lMachines = new MachineList();

            if (File.Exists(PathConfiguration.GetInstance().GetConfigurationPath(PathConfiguration.EnumConfigurationPath.MachineMonitoringPath)))
            {
                var lSerializer = new XmlSerializer(typeof(MachineList));
                var lStreamReader = new StreamReader(PathConfiguration.GetInstance().GetConfigurationPath(PathConfiguration.EnumConfigurationPath.MachineMonitoringPath));
                try
                {
                    lMachines = (MachineList)lSerializer.Deserialize(lStreamReader);
                }
                finally
                {
                    if (lStreamReader != null)
                        lStreamReader.Close();
                }

            }
            return lMachines;
        }

        /// <summary>
        /// The StreamWriter creates or truncates the file at the path, so the previous list is
        /// fully replaced. Serialization errors propagate after the writer is closed, so the method
        /// returns true or throws and never returns false.
        /// </summary>
        public bool SaveMachines(MachineList _Machines)
        {
            XmlSerializer lSerializer = new XmlSerializer(typeof(MachineList));
            var lStreamWriter = new StreamWriter(PathConfiguration.GetInstance().GetConfigurationPath(PathConfiguration.EnumConfigurationPath.MachineMonitoringPath));
            try
            {
                lSerializer.Serialize(lStreamWriter, _Machines);
            }
            finally
            {
                if (lStreamWriter != null)
                    lStreamWriter.Close();
            }
            return true;
        }

        /// <summary>
        /// Subscription is not immediate: a Background-priority callback queues a second,
        /// Normal-priority one, so the handler is attached only after the UI has handled its
        /// pending higher-priority work.
        /// </summary>
        public void AddMachine(TRIMachine _Machine)
        {
            // On passe par le Dispatcher pour laisser le temps au thread UI de faire une mise à jour de l'IHM.
            var lDelayedAction = Application.Current.Dispatcher.BeginInvoke(
                DispatcherPriority.Background, new Action(() =>
            {
                // If the application has gone by the time the background callback runs, the
                // machine is never subscribed.
                if (Application.Current == null)
                    return;

                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Action(() =>
                {
                    _Machine.PropertyChanged += Machine_PropertyChanged;
                }));
            }));
        }

        /// <summary>
        /// Acts only on "NCController" changes and only while no local monitor is set, so the first
        /// matching machine wins and later ones are ignored. With Settings null nothing happens,
        /// and the same machine can still be chosen on a later NCController change.
        /// </summary>
        protected void Machine_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NCController")
            {
                TRIMachine lMachine = sender as TRIMachine;
                if (lMachine != null)
                {
                    if (LocalMachineMonitor == null)
                    {
                        if (Settings != null)
                        {
                            if (lMachine.MachineId == Settings.MachineId)
                            {
                                LocalMachineMonitor = lMachine;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the machine on the HttpClient service type with this view model as its manager,
        /// copies id, name and type into MachineInfos, then defers its subscription. For example,
        /// id 3 with Settings.MachineId 3 becomes LocalMachineMonitor once its NCController changes
        /// after that subscription; on return it is not yet subscribed.
        /// </summary>
        public TRIMachine AddMachine(string _ServiceUrl, int _MachineId, string _MachineName, SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType)
        {
            TRIMachine lMachine = new TRIMachine(_ServiceUrl, _MachineId, _MachineName, _MachineType, this, NetworkManager, new LanbeNor.Client.Controls.CameraViewControlFactory(), new LanbeNor.Client.Controls.NetWorkFactory.CameraBindingFactory(), new Obnotec.TISIS.Services.SolroTro.ProxyFactory.TRIServiceProxyFactory(), SolroTro.ServiceInterface.EnumServiceType.HttpClient);
            TRIMachine lNewMachine = lMachine;

            var lMachineInfos = new SolroTro.ServiceInterface.DataModel.MachineInfos()
            {
                MachineId = _MachineId,
                Name = _MachineName,
                Type = _MachineType
            };

            lNewMachine.MachineInfos = lMachineInfos;

            var lTmpMachine = lNewMachine;

            AddMachine(lTmpMachine);

            return lTmpMachine;
        }

        /// <summary>
        /// Each setter here raises its notification even when the assigned value is unchanged.
        /// </summary>
        public NetworkManager NetworkManager
        {
            get { return networkManager; }
            set
            {
                networkManager = value;
                OnPropertyChanged("NetworkManager");
            }
        }

        /// <summary>
        /// Also assigned by Machine_PropertyChanged; once non-null it stops that handler from
        /// choosing another machine.
        /// </summary>
        public TRIMachine LocalMachineMonitor
        {
            get
            {
                return m_LocalMachineMonitor;
            }
            set
            {
                m_LocalMachineMonitor = value;
                OnPropertyChanged("LocalMachineMonitor");
            }
        }

        public NCController LocalNCController
        {
            get
            {
                return m_LocalNCController;
            }
            set
            {
                m_LocalNCController = value;
                OnPropertyChanged("LocalNCController");
            }
        }

        public Settings.Configuration.Settings Settings
        {
            get
            {
                return m_Settings;
            }
            set
            {
                m_Settings = value;
                OnPropertyChanged("Settings");
            }
        }

        public ObservableCollection<Settings.Configuration.Settings> SettingsTemplates
        {
            get
            {
                return m_SettingsTemplates;
            }
            set
            {
                m_SettingsTemplates = value;
                OnPropertyChanged("SettingsTemplates");
            }
        }

        /// <summary>
        /// The setter is private, so the list is only replaced from within this class, as
        /// InitializePhysicalSupport does.
        /// </summary>
        public List<ArticlePhysicalSupportFile> PhysicalSupportFiles
        {
            get { return physicalSupportFiles; }
            private set { physicalSupportFiles = value; }
        }

        public ObservableDictionary<string, ObservableCollection<SupportPackage>> MachineToolSupports
        {
            get
            {
                return m_MachineToolSupports;
            }
            set
            {
                m_MachineToolSupports = value;
                OnPropertyChanged("MachineToolSupports");
            }
        }

        /// <summary>
        /// Static, so every MainViewModel shares one image cache keyed by int; its setter raises no
        /// notification.
        /// </summary>
        public static Dictionary<int, byte[]> SupportImages
        {
            get
            {
                return binaryCache;
            }
            set
            {
                binaryCache = value;
            }
        }

        public void InitializePhysicalSupport()
        {
            // Reads the collection from the supports path and copies it into a new list, replacing
            // the previous one.
            PhysicalSupportFiles =
            new XmlCollection<ArticlePhysicalSupportFile>(PathConfiguration.GetInstance().GetConfigurationPath(PathConfiguration.EnumConfigurationPath.SupportsPath)).ToList<ArticlePhysicalSupportFile>();
        }

        /// <summary>
        /// Virtual hook: by default it only forwards to SetMachineToolSupports, so an override can
        /// change how the per-machine collections are filled.
        /// </summary>
        protected virtual void InitializeMachineToolSupports(global::TISIS.TspkManager.TspkManagerResult _TspkManagerResult)
        {           
            SetMachineToolSupports(_TspkManagerResult);
        }

        public void InitializeToolSupport()
        {
            // NetworkManager and its Machine must already be set, since the package root directory
            // is derived from the machine path.
            TspkManagerResult result = TspkManagerController.Instance.CheckTspkPackage(TspkManagerController.Instance.GetTspkRootDir(NetworkManager.Machine.Path));
            // Creates the package configuration directory from the check result before the support
            // collections are built from it.
            TspkManager.Instance.CreateDirectoryPackageConfigurationPath(result);

            InitializeMachineToolSupports(result);

            ActivateTrilogyTemplates();

            // Walks every file of every support package of every machine tool entry, registering
            // each with the translation set for its language.
            foreach (var tool in MachineToolSupports)
            {
                foreach (var supportPackage in tool.Value)
                {
                    foreach (var file in supportPackage.File)
                    {
                        // A failing file is written to the event log as a fatal error and to the
                        // console, then the loop moves on, so one bad file neither stops the rest
                        // nor skips InitMeasurePoints.
                        try
                        {
                            // A ce moment uniquement on traduit les supports de l'utilisateur...
                            TranslationManager.GetTranslations(file.Language).Add(file);
                        }
                        catch (Exception exc)
                        {
                            Obnotec.EventLogger.EventLog.WriteEntry(EventLogSource, exc, (short)EventLogIds.FatalError, System.Diagnostics.EventLogEntryType.Error, true);
                            Console.WriteLine(exc.ToString());
                        }
                    }
                }
            }

            // Runs only after all support files have been offered for translation.
            InitMeasurePoints();
        }

        /// <summary>
        /// Setter notifies under the name "SupportsSettingsFile", like the other bound properties
        /// here.
        /// </summary>
        public SupportsSettingsFile SupportsSettingsFile
        {
            get
            {
                return m_SupportsSettingsFile;
            }
            set
            {
                m_SupportsSettingsFile = value;
                OnPropertyChanged("SupportsSettingsFile");
            }
        }
    }
}
