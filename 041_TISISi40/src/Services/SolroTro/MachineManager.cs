/*
 * Keeps two collections on the main view model in step: MachineMonitors, which holds every machine
 * connection object, and the OEE machine list, which holds a view model for each machine that has
 * a local database file or reports the OEE option. AddMachine registers a monitor on the UI
 * dispatcher and subscribes to its property changes. It adds a view model at once if the machine's
 * database file exists. Later changes to CurrentMachineInfos then add or remove that view model.
 * LoadOfflineMachines scans the database folder, deletes unreadable files and creates placeholder
 * monitors for database ids that are neither saved nor monitored. The saved machine list is read
 * and written as XML at the user-settings path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using TISIS.i40.Configuration;
using TISIS.i40.ViewModel;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Monitoring.Serialization;
using SolroTro.OEE.DataModel;
using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.DataModel;
using File = System.IO.File;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace TISIS.i40.Services.SolroTro
{
    public class MachineManager : IMachineManager
    {
        /// <summary>
        /// Owner of both collections this class edits; the class keeps no machine list of its own.
        /// </summary>
        private readonly MainViewModel m_MainViewModel;
        /// <summary>
        /// Expanded once in the constructor, so a later change to the setting is not seen by this
        /// instance.
        /// </summary>
        private readonly string m_OeeDbPath;
        /// <summary>
        /// Directory of the executing assembly, used only as a prefix for a relative database
        /// directory in IsMachineCached.
        /// </summary>
        private static readonly string APP_DIR = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        public MachineManager( MainViewModel _MainViewModel )
        {
            m_MainViewModel = _MainViewModel;
            // Environment variable tokens in the configured directory are replaced here, so the
            // stored path is ready for file calls.
            m_OeeDbPath = Environment.ExpandEnvironmentVariables( Settings.Default.AppSettings.OEEMachineDBDirectory );
        }

        /// <summary>
        /// Pure pass-through to the main view model; setting it replaces the collection there, not
        /// just a local reference.
        /// </summary>
        public TISIS.i40.ViewModel.MachineListViewModel MachineListViewModel
        {
            get { return m_MainViewModel.MachinesOEE; }
            set { m_MainViewModel.MachinesOEE = value; }
        }

        public bool IsMachineCached( TRIMachine _Machine )
        {
            // A null machine counts as not cached instead of throwing.
            if( _Machine == null )
            {
                return false;
            }

            var appDir = APP_DIR;
            // A rooted directory is used as configured; only a relative one gets the application
            // directory in front.
            if( Path.IsPathRooted( m_OeeDbPath ) )
                appDir = "";
            // The file is named by the machine id, e.g. id 7 looks for 7.db in the database
            // directory.
            return File.Exists( $"{appDir}{m_OeeDbPath}\\{_Machine.MachineId}.db" );
        }

        /// <summary>
        /// Being async void, callers cannot await it or see its exceptions, and it returns to them
        /// at the first await that does not complete at once.
        /// </summary>
        public async void LoadOfflineMachines()
        {
            /*
             * Get all machines from serialization file.
             */
            var machineList = GetSavedMachineList();

            /*
            * Get all current machines.
            */
            var uiMachines = MachineMonitors.Select( m => m.MachineId ).ToList();
            // Union drops duplicate ids, so an id both saved and monitored appears once.
            var savedMachines = machineList.Machines.Select( m => m.MachineId ).Union( uiMachines ).ToList();

            var offlineMachines = new List<int>();
            var invalidFiles = new List<string>();

            /*
             * Get all API machines/databases.
             */
            foreach( var dbPath in Directory.EnumerateFiles( m_OeeDbPath, "*.db", SearchOption.TopDirectoryOnly ) )
            {
                // Opening each file and reading its machine info serves as a readability test; any
                // exception marks the file invalid and skips the id parsing below.
                try
                {
                    using( var uow = new global::SolroTro.OEE.Database.UnitOfWork.UnitOfWork( new global::SolroTro.OEE.Database.Context.DbContextFactory( dbPath, true, false ) ) )
                    {
                        var infos = uow.MachineInfo.GetMachineInfo();
                    }
                }
                catch( Exception _Exception )
                {
                    invalidFiles.Add( dbPath );
                    continue;
                }

                // Only names that parse as an integer become candidates, e.g. "12.db" gives 12
                // while "backup.db" is ignored, though it was still probed above.
                if( int.TryParse( Path.GetFileNameWithoutExtension( dbPath ), out int id ) )
                    offlineMachines.Add( id );
            }

            // One message lists every unreadable file by its name without extension.
            if( invalidFiles.Count > 0 )
                MessageBox.Show( LocalizationManager.GetLocalizedString( "CorruptedDBMsg", false ) + "\n\n" + LocalizationManager.GetLocalizedString( "CorruptedDBMsgId", false ) + "\n" + string.Join( "\n", invalidFiles.Select( f => Path.GetFileNameWithoutExtension( f ) ) ), LocalizationManager.GetLocalizedString( "CorruptedDBMsgTitle", false ), MessageBoxButton.OK, MessageBoxImage.Exclamation );
            
            // A failed delete is ignored and the file stays on disk, so it is probed and reported
            // again on the next load.
            foreach( var invalidFile in invalidFiles )
                try
                {
                    File.Delete( invalidFile );
                }
                catch( Exception e )
                {
                }

            /*
             * Find offline machines by intersecting machines.
             */
            var missingMachines = offlineMachines.Except( savedMachines ).ToList();
            // Ids with a readable file that are neither saved nor monitored, e.g. files 3, 5 and 8
            // with saved {3} and monitored {5} leave only 8.
            foreach( var machineId in missingMachines )
            {
                var machine = MachineListViewModel.Machines.FirstOrDefault( m => m.MachineId == machineId );
                if( machine == null )
                {
                    // Placeholder with an empty name and Unknown type until the database info is
                    // read.
                    machine = new MachineViewModel( machineId, "", m_OeeDbPath );
                    machine.MachineType = EnumMachineType.Unknown;
                    // The list can change while this is awaited, which is why the id is checked
                    // again before adding.
                    var info = await machine.GetMachineInfos();
                    if( info != null )
                    {
                        machine.MachineName = info.MachineName;
                        machine.MachineType = info.MachineType;
                    }
                    // The placeholder URL gives a monitor seeded with the OEE option; the returned
                    // object is the new monitor even if a connected monitor with this id kept its
                    // place.
                    var triMachine = AddMachine( "http://0.0.0.0", machineId, machine.MachineName, machine.MachineType );
                    triMachine?.Connect( TaskScheduler.Current );
                    machine.TRIMachine = triMachine;
                    // AddMachine can already have added a view model through AddMachineInternal
                    // when the database file is found, so this avoids a second entry for the same
                    // id.
                    if( MachineListViewModel.Machines.All( m => m.MachineId != machineId ) )
                        MachineListViewModel.Machines.Add( machine );
                }
            }
        }

        private void MachineOnPropertyChanged( object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs )
        {
            // Only CurrentMachineInfos changes matter, and disconnected monitors are skipped so
            // their stale infos cause no add or remove.
            if( _PropertyChangedEventArgs.PropertyName.Equals( "CurrentMachineInfos" ) )
            {
                var machineMonitor = (TRIMachine)_Sender;
                if( !machineMonitor.IsConnected )
                {
                    return;
                }

                // Missing options or no OEE option removes an existing view model; otherwise a
                // view model is added only if none has this id.
                if( machineMonitor.CurrentMachineInfos?.MachineOptions == null || !machineMonitor.CurrentMachineInfos.MachineOptions.Contains( EnumMachineOption.OEE ) )
                {
                    if( MachineListViewModel.Machines.Any( m => m.MachineId == machineMonitor.MachineId ) )
                    {
                        RemoveMachineInternal( machineMonitor );
                    }
                }
                else if( !MachineListViewModel.Machines.Any( m => m.MachineId == machineMonitor.MachineId ) )
                {
                    AddMachineInternal( machineMonitor );
                }
            }
        }

        private void AddMachineInternal( TRIMachine _Machine )
        {
            if( _Machine == null )
            {
                return;
            }

            // Invoke blocks until the UI thread has run the action, so the bound collection is
            // only changed on that thread.
            Application.Current.Dispatcher.Invoke( DispatcherPriority.Background, new Action( () =>
            {
                var machine = MachineListViewModel.Machines.FirstOrDefault( m => m.MachineId == _Machine.MachineId );
                // A view model already present gets the monitor attached instead of a duplicate
                // entry.
                if( machine != null ) // probably from the offline loading
                {
                    machine.TRIMachine = _Machine;
                    return;
                }
                machine = new MachineViewModel( _Machine, m_OeeDbPath );
                MachineListViewModel.Machines.Add( machine );
            } ) );
        }

        private void RemoveMachineInternal( TRIMachine _Machine )
        {
            if( _Machine == null )
            {
                return;
            }

            Application.Current.Dispatcher.Invoke( DispatcherPriority.Background, new Action( () =>
            {
                var machine = MachineListViewModel.Machines.FirstOrDefault( m => m.MachineId == _Machine.MachineId );
                if( machine != null )
                {
                    MachineListViewModel.Machines.Remove( machine );
                    // Disposed after removal, so the list never holds a disposed view model.
                    machine.Dispose();
                }
            } ) );
        }

        /// <summary>
        /// Gets or sets the <see cref="MachineMonitors"/> collection which contains the discovered machines.
        /// </summary>
        public ObservableCollection<TRIMachine> MachineMonitors
        {
            get { return m_MainViewModel.MachineMonitors; }
            set { m_MainViewModel.MachineMonitors = value; }
        }

        /// <summary>
        /// Removes a machine monitor from the <see cref="MachineMonitors"/>.
        /// </summary>
        /// <param name="_MachineMonitor">The machine monitor.</param>
        public void RemoveMachineMonitor( TRIMachine _MachineMonitor )
        {
            if( _MachineMonitor == null )
            {
                return;
            }

            // The handler is detached first so later changes from this monitor no longer add or
            // remove view models; the OEE view model is removed with it.
            Application.Current.Dispatcher.Invoke( DispatcherPriority.Background, new Action( () =>
            {
                _MachineMonitor.PropertyChanged -= MachineOnPropertyChanged;
                _MachineMonitor.Disconnect();

                MachineMonitors.Remove( _MachineMonitor );

                RemoveMachineInternal( _MachineMonitor );
            } ) );
        }

        /// <summary>
        /// Adds a machine by Url to the <see cref="MachineMonitors" />.
        /// </summary>
        public TRIMachine AddMachine( string _ServiceUrl, int _MachineId, string _MachineName, EnumMachineType _MachineType )
        {
            // CurrentMachineInfos is seeded with the given name, id and type, zero production
            // counts and the OEE option alone, so the monitor counts as OEE-capable until real
            // infos replace it.
            var monitor = new TRIMachine( _ServiceUrl, _MachineId, _MachineName, _MachineType, this.m_MainViewModel.ThreadingManager, this.m_MainViewModel.NetworkManager, null, null, this.m_MainViewModel.ServiceProxyFactory )
            {
                CurrentMachineInfos = new MachineInfos
                {
                    MachineName = _MachineName,
                    MachineId = _MachineId,
                    MachineType = _MachineType,
                    ProductionInfos = new PartProductionInfos()
                    {
                        PartToDo = 0,
                        PartTime = 0,
                        PartDone = 0,
                        PartTotal = 0
                    },
                    MachineOptions = new ObservableCollection<EnumMachineOption>()
                    {
                        EnumMachineOption.OEE
                    }
                }
            };
            AddMachine( monitor );
            return monitor;
        }

        /// <summary>
        /// Adds the machine to the <see cref="MachineMonitors"/> collection.
        /// </summary>
        /// <param name="_Machine">The machine.</param>
        public void AddMachine( TRIMachine _Machine )
        {
            if( _Machine == null )
            {
                return;
            }

            Application.Current.Dispatcher.Invoke( DispatcherPriority.Background, new Action( () =>
            {
                // A connected monitor with the same id wins and the new one is dropped
                // unsubscribed; a disconnected one is detached, disconnected and replaced.
                var existingMachine = MachineMonitors.FirstOrDefault( m => m.MachineId == _Machine.MachineId );
                if( existingMachine != null ) // dispose because we reset the ServiceUrl
                {
                    if( existingMachine.IsConnected )
                    {
                        return;
                    }
                    else
                    {
                        existingMachine.PropertyChanged -= MachineOnPropertyChanged;
                        existingMachine.Disconnect();
                        MachineMonitors.Remove( existingMachine );
                    }
                }

                // Subscribed before it enters the collection, so no CurrentMachineInfos change is
                // missed once it is visible.
                _Machine.PropertyChanged += MachineOnPropertyChanged;
                MachineMonitors.Add( _Machine );
                // Without a database file the view model waits until CurrentMachineInfos reports
                // the OEE option.
                if( IsMachineCached( _Machine ) )
                    AddMachineInternal( _Machine );
            } ) );
        }

        /// <summary>
        /// Gets a list of serialized machines.
        /// </summary>
        /// <returns>The <see cref="MachineList"/> containing the serialized machines.</returns>
        public MachineList GetSavedMachineList()
        {
            // A missing file and a file that fails to deserialize both yield this empty list.
            MachineList list = new MachineList();
            if( File.Exists( Environment.ExpandEnvironmentVariables( Settings.Default.UserSettings.MachineListPath ) ) )
            {
                var serializer = new XmlSerializer( typeof( MachineList ) );

                using( var reader = new StreamReader( Environment.ExpandEnvironmentVariables( Settings.Default.UserSettings.MachineListPath ) ) )
                {
                    try
                    {
                        list = (MachineList)serializer.Deserialize( reader );
                    }
                    catch( Exception _Exception )
                    {
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Serializes a list of machines.
        /// </summary>
        /// <returns>Indicates if the machine was successfully serialized.</returns>
        public bool SaveMachines( MachineList _Machines )
        {
            // The file is overwritten; on success true is returned, and write failures surface as
            // exceptions rather than false.
            var serializer = new XmlSerializer( typeof( MachineList ) );
            using( var writer = new StreamWriter( Environment.ExpandEnvironmentVariables( Settings.Default.UserSettings.MachineListPath ) ) )
            {
                serializer.Serialize( writer, _Machines );
            }

            return true;
        }
    }
}
