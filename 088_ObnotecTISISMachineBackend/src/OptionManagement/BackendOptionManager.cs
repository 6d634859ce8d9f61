/*
 * Keeps one shared instance that loads a machine's option description file from the host options
 * directory, applies it through the OptionsManager and runs a background thread that reads the NC
 * state and writes each composable option's value to the matching NC variable. Initialize either
 * loads at once or waits on the machine's PropertyChanged until it is initialized with an NC
 * model. RefreshPhysicalOptions clears the stop flag, starts the thread and raises OptionsChanged.
 * RefreshOptions stops polling and writes new options into the file. The static stopPooling and
 * isRefreshIsRunning flags, guarded by RefreshLock, let only one polling thread run at a time.
 */
namespace Obnotec.TISIS.MachineBackend.OptionManagement
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml.Serialization;

    using global::TISIS.MachineBackend.Access.Data;
    using global::TISIS.MachineBackend.Access.Data.Enum;

    using TISIS.Common.PathConfiguration;
    using Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Service;

    using BackendMachine = Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine;
    using MachineOptions = Obnotec.TISIS.Database.MachineOptions.MachineOptions;
    using NCMachineOptionAbstract = Obnotec.TISIS.Database.MachineOptions.NCMachineOptionAbstract;
    using PhysicalMachineDescription = Obnotec.TISIS.Database.PhysicalMachineDescription;

    public class BackendOptionManager
    {
        /// <summary>
        /// Read once at type initialization and passed as the first argument to InvokeMachine on
        /// every polling pass.
        /// </summary>
        private static readonly int PoolingTime = global::Holders.ResourceBlobReader.ReadInt32(5628);

        /// <summary>
        /// Read once at type initialization and passed as the second argument to InvokeMachine on
        /// every polling pass.
        /// </summary>
        private static readonly int PoolingTimeOut = global::Holders.ResourceBlobReader.ReadInt32(5632);

        private static BackendOptionManager instance;

        /// <summary>
        /// Static and read by the polling loop on each pass, so setting it ends the running thread
        /// after its current pass.
        /// </summary>
        private static bool stopPooling;

        /// <summary>
        /// True from the moment a thread is requested until that thread leaves its loop; only
        /// changed under RefreshLock.
        /// </summary>
        private static bool isRefreshIsRunning;

        private static readonly object RefreshLock = new object();

        private MachineOptions options;

        private BackendMachine backendMachine;

        private EventHandler<EventArgs> optionsChanged;

        private BackendOptionManager()
        {
            // Starts as empty options, replaced only when a description file with the matching NC
            // model is loaded or written.
            this.Options = new MachineOptions();

            // definition du repertoire où on va sauver les options :

            var hostOptionsPath = Configuration.GetConfigurationPath(EnumConfigurationPath.HostMachineOptions);
            // Creating the directory here means later loads and writes of description files find
            // it in place.
            if (!Directory.Exists(hostOptionsPath))
            {
                DirectoryInfo path = Directory.CreateDirectory(hostOptionsPath);
            }
            
            // Any change in the OptionsManager's option association stops polling and reloads the
            // file; Delete removes this subscription.
            OptionsManager.InstanceOf().CollectionChanged += this.BackendOptionManager_CollectionChanged;
            this.OnOptionsChanged();
        }

        public static BackendOptionManager InstanceOf()
        {
            // Creates the instance on the first call and returns the same one on every later call.
            return instance ?? (instance = new BackendOptionManager());
        }
        /// <summary>
        /// L'association d'option aux Machines Options a changée
        /// </summary>
        /// <param name="sender">Option Manager</param>
        /// <param name="e">Arguments</param>
        private void BackendOptionManager_CollectionChanged(object sender, EventArgs e)
        {
            // Polling stops first so the running thread ends before RefreshPhysicalOptions clears
            // the flag and starts a new one.
            this.StopPooling();

            this.RefreshPhysicalOptions();
        }

        public void Initialize(BackendMachine _Machine)
        {
            // Si la machine est initialisée
            if (_Machine != null && _Machine.IsInitialized)
            {
                // A machine already initialized with an NC model is loaded at once and never gets
                // the PropertyChanged subscription.
                if (_Machine.NCmodel != null)
                {
                    this.BackendMachine = _Machine;
                    this.RefreshPhysicalOptions();
                    return;
                }
            }
            // On assigne la nouvelle machine
            this.BackendMachine = _Machine;

            // Otherwise loading waits until a property change shows the machine initialized with
            // an NC model.
            this.BackendMachine.PropertyChanged += this.BackendMachine_PropertyChanged;
        }
        private void BackendMachine_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Tant que la machine n'est pas initialisée,
            // On n'essaie pas de récupérer les options disponibles pour cette machine

            if (this.BackendMachine.IsInitialized && this.BackendMachine.NCmodel != null)
            {
                this.RefreshPhysicalOptions();
                this.StartForcedRefresh();
                // Unsubscribing after the first success makes this a one-time trigger.
                this.BackendMachine.PropertyChanged -= this.BackendMachine_PropertyChanged;
            }
        }

        /// <summary>
        /// Refresh du fichier Physique des options
        /// </summary>
        private void RefreshPhysicalOptions()
        {
            var physicalOptionsPath = Configuration.GetConfigurationPath(EnumConfigurationPath.HostMachineOptions);
            var filename = OptionsManager.InstanceOf().GetDescriptionFileName(this.BackendMachine);
            var optionsDescription = PhysicalMachineDescription.Load(physicalOptionsPath, filename);

            if (optionsDescription != null)
            {
                // The file is used only when its recorded NC model equals the machine's; otherwise
                // nothing changes and no thread starts.
                if (this.BackendMachine.NCmodel == optionsDescription.MachineOptions.NCMachineOptions.Model)
                {
                    this.options = optionsDescription.MachineOptions;
                    try
                    {
                        OptionsManager.InstanceOf().ApplySpecificOptions(optionsDescription.MachineOptions, this.BackendMachine.NCmodel);
                    }
                    catch (Exception e)
                    {
                        // A failure to apply the options is shown as a message, but the options
                        // are still kept and polling still starts.
                        ObnotecService.Services.BaseServices.InstanceOf().Show(e.Message);
                    }
                    // StopPooling leaves this flag set, so without clearing it the new thread
                    // would leave its loop at once.
                    stopPooling = false;
                    this.StartForcedRefresh();
                    this.OnOptionsChanged();
                }
            }
        }

        public MachineOptions Options { get => this.options; set => this.options = value; }

        public BackendMachine BackendMachine { get => this.backendMachine; set => this.backendMachine = value; }

        public void StartForcedRefresh()
        {
            // Test and set under the lock let a single caller start the thread; later callers
            // return while it runs.
            lock (RefreshLock)
            {
                if (isRefreshIsRunning)
                {
                    return;
                }

                isRefreshIsRunning = true;
            }

            // The thread starts outside the lock, so RefreshThread can take RefreshLock when it
            // finishes.
            new Thread(new ThreadStart(this.RefreshThread)).Start();
        }
        /// <summary>
        /// Stop la mise à jour des etats
        /// </summary>
        public void StopPooling()
        {
            stopPooling = true;

            // Also detaches the machine handler, so a pending PropertyChanged cannot restart
            // polling on its own.
            this.BackendMachine.PropertyChanged -= this.BackendMachine_PropertyChanged;
        }

        public void Delete()
        {
            // Enleve le liens entre les listes d'options
            OptionsManager.InstanceOf().CollectionChanged -= this.BackendOptionManager_CollectionChanged;
        }

        /// <summary>
        /// Returns true only when the description file was written; no machine, no file, a model
        /// mismatch or a failed write give false.
        /// </summary>
        public bool RefreshOptions(MachineOptions _MachineOptions)
        {
            var result = false;

            // on arrete le thread de refresh
            this.StopPooling();
            // With the handler attached again, polling restarts on the machine's next property
            // change once it has an NC model.
            this.BackendMachine.PropertyChanged += this.BackendMachine_PropertyChanged;

            // On trouve le fichier physique de description
            var physicalOptionsPath = Configuration.GetConfigurationPath(EnumConfigurationPath.HostMachineOptions);
            if (this.backendMachine != null)
            {
                var filename = OptionsManager.InstanceOf().GetDescriptionFileName(this.BackendMachine);
                // on recupere l'objet xml equivalent a la machine
                var optionsDescription = PhysicalMachineDescription.Load(physicalOptionsPath, filename);
                if (optionsDescription != null)
                {
                    // On verifie bien que c'est la bonne machine
                    if (_MachineOptions.NCMachineOptions.Model == optionsDescription.MachineOptions.NCMachineOptions.Model)
                    {
                        // Only the options part of the loaded description is replaced; the rest is
                        // written back as it was read.
                        optionsDescription.MachineOptions = _MachineOptions;
                        this.options = _MachineOptions;

                        // on le met en place si le repertoire n'existe pas, on le crée
                        if (!Directory.Exists(physicalOptionsPath))
                        {
                            DirectoryInfo path = Directory.CreateDirectory(physicalOptionsPath);
                        }
                        try
                        {
                            var xSerializer = new XmlSerializer(typeof(PhysicalMachineDescription));
                            // StreamWriter with a path replaces any existing file with the
                            // serialized description.
                            using (var tw = new StreamWriter(Path.Combine(physicalOptionsPath, filename)))
                            {
                                xSerializer.Serialize(tw, optionsDescription);
                            }

                            result = true;

                            // result is set before Save, so an exception thrown by Save still
                            // leaves the return value true.
                            OptionsManager.InstanceOf().Save();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            return result;
        }
        public event EventHandler<EventArgs> OptionsChanged
        {
            add
            {
                EventHandler<EventArgs> oldHandler;
                EventHandler<EventArgs> currentHandler = this.optionsChanged;
                do
                {
                    oldHandler = currentHandler;
                    // Combines with a snapshot and installs it only if the field still holds that
                    // snapshot; otherwise the loop retries with the value another thread stored.
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.optionsChanged, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }

            remove
            {
                EventHandler<EventArgs> oldHandler;
                EventHandler<EventArgs> currentHandler = this.optionsChanged;
                do
                {
                    oldHandler = currentHandler;
                    // Same compare-and-retry scheme as add, so a concurrent add or remove is never
                    // lost.
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.optionsChanged, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }

        private void OnOptionsChanged()
        {
            if (this.optionsChanged != null)
            {
                // Handlers receive a null sender, so they must not rely on it to find this
                // manager.
                this.optionsChanged(null, EventArgs.Empty);
            }
        }

        private void RefreshThread()
        {
            // Zero means no nonzero result from GetState yet; once nonzero the state is no longer
            // read and options are written on each pass.
            const ushort Null = 0;

            ushort result = Null;
            EnumNCState state = default(EnumNCState);

            while (!stopPooling)
            {
                // key is what RaiseManagerEvent receives at the end of this pass unless an option
                // write fails.
                var key = Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Service.BackEndService.InstanceOf().InvokeMachine<short>(BackendOptionManager.PoolingTime, BackendOptionManager.PoolingTimeOut);

                if (result == Null)
                {
                    // Example: if GetState returns 0 the next pass reads the state again; if it
                    // returns 3 the option block below runs in this pass and every later one.
                    result = BackEndService.GetState(ref state);
                    this.BackendMachine.RefreshStateApproved(state);

                    // Approval is true only for the On state, and the property is set only when
                    // the value differs.
                    var stateApproved = state == EnumNCState.On;
                    if (this.BackendMachine.IsStateApproved != stateApproved)
                    {
                        this.BackendMachine.IsStateApproved = stateApproved;
                    }
                }

                if (result != Null)
                {
                    if (!this.BackendMachine.IsInitialized)
                    {
                        // While the machine is not initialized, each pass invalidates its state
                        // with the current result.
                        this.BackendMachine.InvalidateState(result, null);
                    }

                    foreach (NCMachineOptionAbstract option in OptionsManager.InstanceOf().Option.NCMachineOptions.ComposableOptions)
                    {
                        try
                        {
                            if (option != null)
                            {
                                // An option is written only if an NC variable has an address
                                // exactly equal to its FieldName; the rest are skipped.
                                var variable = this.BackendMachine.NcVariables.FirstOrDefault(c => string.Equals(c.Address, option.FieldName));
                                if (variable != null)
                                {
                                    // Writes the active or inactive value computed from the
                                    // machine's Qfactor, with a two-second time span.
                                    this.BackendMachine.SetOption(variable.Address, new TimeSpan(0, 0, 2), option.IsActive ? option.SetValue(this.backendMachine.Data.Qfactor) : option.SetInactiveValue(this.backendMachine.Data.Qfactor));
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            ObnotecService.Services.BaseServices.InstanceOf().Show(e.Message);
                            // Errors are caught per option so the remaining options are still
                            // written; result and key take fixed values and approval is cleared.
                            result = 7;
                            key = 999;
                            if (this.BackendMachine.IsStateApproved)
                            {
                                this.BackendMachine.IsStateApproved = false;
                                if (this.BackendMachine.StateApproved != EnumNCState.None)
                                {
                                    this.BackendMachine.RefreshStateApproved(EnumNCState.None);
                                }
                            }
                        }
                    }
                }

                // Raised on every pass, with the key from InvokeMachine or the value set when an
                // option write failed.
                BackEndService.InstanceOf().RaiseManagerEvent(key);
            }

            lock (RefreshLock)
            {
                // If RefreshPhysicalOptions cleared stopPooling while this loop was ending, its
                // StartForcedRefresh returned early, so polling is restarted here; the lock is
                // reentrant, so the nested call can take it.
                isRefreshIsRunning = false;
                if (!stopPooling)
                {
                    this.StartForcedRefresh();
                }
            }
        }
    }
}
