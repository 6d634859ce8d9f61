/*
 * Sets up a CNC machine's data model and publishes it to bound views through property-change
 * notifications. Initialize reads the machine template number, maps it to a machine type and its
 * static information, loads custom buttons and their macro points, and then raises notifications
 * through a dispatcher. InitializeAsync repeats Initialize on a background thread until
 * IsInitialized is true or StopInitialize sets the shared quit flag. The IsInitialized and
 * IsConnected setters raise their own events only when the value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TISIS.MachineBackend.Access.Data.Enum;
using System.Windows.Threading;
using System.Threading;
using TISIS.MachineBackend.Access.Data.CustomButtons;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;

using TISIS.MachineBackend.Common.Enums;
using Obnotec.TISIS.MachineBackend.Wrapper;
namespace TISIS.MachineBackend.Access.Data.Machine
{
    /// <summary>
    /// Comportement de base d'une machine
    /// sans la création d'un thread pour collecter les informations de la machine
    /// </summary>
    public abstract partial class MachineBackendBase : INotifyPropertyChanged, IDisposable
    {
        #region private variables
        private bool isInitialized = false;
        private bool isConnected = false;
        private EnumMachineTemplates machineType;
        private StaticsMachineInformations staticsMachineInformations = null;
        private SingleValueData<Int32> machineTemplateNumber = null;
        private EnumNCState ncState = EnumNCState.NONE;

        private List<CustomButton> customButtons = null;
        private SingleValueData<bool> watchdogTisis = null;

        /// <summary>
        /// Written by StopInitialize and read by the InitializeAsync worker thread, which resets it
        /// to false when it exits.
        /// </summary>
        private bool FlagQuitterLeThread = false;

        #endregion

        #region Ctor
        protected MachineBackendBase()
        {
           
        }
        #endregion

        #region initialisation function

        /// <summary>
        /// Permet d'initialiser les informations de la machine 
        /// </summary>
        public virtual void Initialize(ushort _FocasConnectionHandle,Dispatcher _Dispatcher = null)
        {
            // The machine type, static information and button setup below all depend on this
            // template number, so it is created first.
            this.machineTemplateNumber = new SingleValueData<int>(nameof(MachineTemplateNumber), MachineConstants.GetOnlyOnce);

            #region StaticsMachineInformations
            // Casts the integer read from the CNC directly to the enum, so the stored number must
            // match an EnumMachineTemplates value.
            this.machineType = (EnumMachineTemplates)this.machineTemplateNumber.CncDataValue;
            Logging.Log(this.machineType.ToString());

            this.staticsMachineInformations = InformationFromTemplateFactory.GetStaticsMachineInformations(machineType);
            #endregion


            #region CustomButton

            List<CustomButton> m_customButtons;
            // The returned status is not checked, so the loop below runs on whatever list the
            // factory supplies.
            var getStatus = CustomButtonFactory.TryPullCustomButton(out m_customButtons);
            // A new list is built rather than filling the old one, so views holding the previous
            // list do not see partial changes.
            this.customButtons = new List<CustomButton>();
            // Keeps at most BUTTON_PER_PAGE buttons. For example, with 10 pulled buttons and a
            // page size of 6, only the first 6 are kept and prepared.
            foreach (var customButton in m_customButtons.Take(CustomButtonFactory.BUTTON_PER_PAGE))
            {
                // Each of the five macro-point slots is optional, and only the filled slots are
                // pulled through the instance table.
                if (customButton.MacroPoint_Bouton1 != null)
                    (CustomButtonFactory.InstanceTable).PullCustomButton(customButton.MacroPoint_Bouton1);

                if (customButton.MacroPoint_Bouton2 != null)
                    (CustomButtonFactory.InstanceTable).PullCustomButton(customButton.MacroPoint_Bouton2);

                if (customButton.MacroPoint_Bouton3 != null)
                    (CustomButtonFactory.InstanceTable).PullCustomButton(customButton.MacroPoint_Bouton3);

                if (customButton.MacroPoint_Bouton4 != null)
                    (CustomButtonFactory.InstanceTable).PullCustomButton(customButton.MacroPoint_Bouton4);

                if (customButton.MacroPoint_Bouton5 != null)
                    (CustomButtonFactory.InstanceTable).PullCustomButton(customButton.MacroPoint_Bouton5);

                customButtons.Add(customButton);
            }
            #endregion

            #region RefreshUI
            // With no dispatcher given, CurrentDispatcher belongs to the calling thread, so the
            // notifications are raised on that thread.
            _Dispatcher = _Dispatcher ?? Dispatcher.CurrentDispatcher;

            // Invoke is synchronous, so Initialize returns only after every listener has handled
            // these three notifications.
            _Dispatcher.Invoke(() =>
            {
                OnPropertyChanged(nameof(MachineType));
                this.OnPropertyChanged(nameof(MachineTemplateNumber));
                this.OnPropertyChanged(nameof(CustomButtons));
            });
            #endregion
        }

        /// <summary>
        /// Returns at once, and completion is signalled through IsInitialized and the Initialized
        /// event.
        /// </summary>
        public void InitializeAsync(Dispatcher _Dispatcher)
        {
            var thread = new Thread(() =>
            {

                // The loop ends only when IsInitialized becomes true or a stop is requested, and
                // Initialize itself does not set IsInitialized here.
                while (!this.IsInitialized)
                {
                    // Any exception, such as a failed handle fetch, is swallowed and followed by a
                    // 500 ms wait before the next attempt.
                    try
                    {
                        var handle = TFocasUnsafeFunc.StaticGetCncHandle();
                        this.Initialize(handle,_Dispatcher);
                    }
                    catch (Exception)
                    {
                        Trace.Flush();
                        Thread.Sleep(500);
                    }

                    // The flag is checked after each attempt, so a stop request takes effect only
                    // once the current Initialize call or sleep has finished.
                    if (this.FlagQuitterLeThread)
                        break;
                }
                Trace.Flush();
                // Clearing the flag lets a later InitializeAsync call run instead of exiting after
                // its first attempt.
                this.FlagQuitterLeThread = false;
            });

            thread.SetApartmentState(ApartmentState.MTA);
            // As a background thread, it does not keep the process alive if the retry loop is
            // still running at shutdown.
            thread.IsBackground = true;
            thread.Start();

        }

        /// <summary>
        /// Permet d'arreter l'initialisation du thread de lecture des informations de laa machine
        /// </summary>
        public void StopInitialize()
        {
            // Only requests the stop, without waiting for the worker thread to end.
            this.FlagQuitterLeThread = true;
        }


       
        #endregion
        public SingleValueData<bool> WatchDogTisis
        {
            get { return this.watchdogTisis; }
            set { this.watchdogTisis = value; }
        }

        /// <summary>
        /// Type de la machine 
        /// </summary>
        public SingleValueData<Int32> MachineTemplateNumber
        {
            get { return this.machineTemplateNumber; }
            set
            {
                this.machineTemplateNumber = value;

                this.OnPropertyChanged(nameof(MachineTemplateNumber));
            }
        }
        /// <summary>
        /// Cusstom button de la machie
        /// </summary>
        public List<CustomButton> CustomButtons
        {
            get { return this.customButtons; }
            set
            {
                this.customButtons = value;
                this.OnPropertyChanged(nameof(CustomButtons));
            }
        }

        /// <summary>
        /// Informations statique de la machine
        /// </summary>
        public StaticsMachineInformations StaticsMachineInformations
        {
            get { return this.staticsMachineInformations; }
            set
            {
                this.staticsMachineInformations = value;

                this.OnPropertyChanged(nameof(this.StaticsMachineInformations));
            }
        }

        /// <summary>
        /// Type de la machine 
        /// </summary>
        public EnumMachineTemplates MachineType
        {
            get { return this.machineType; }
            set
            {
                this.machineType = value;

                this.OnPropertyChanged(nameof(MachineType));
            }
        }
        /// <summary>
        /// Machine initialisée
        /// </summary>
        public bool IsInitialized
        {
            get { return this.isInitialized; }
            set
            {
                // Assigning the same value again raises neither PropertyChanged nor Initialized.
                if (this.isInitialized != value)
                {
                    this.isInitialized = value;

                    this.OnPropertyChanged(nameof(IsInitialized));

                    // The Initialized event follows the property notification, so handlers that
                    // read IsInitialized see the new value.
                    this.OnInitialized();
                }
            }
        }
        /// <summary>
        /// Machine connectée
        /// </summary>
        public bool IsConnected
        {
            get { return this.isConnected; }
            set
            {
                // Assigning the same value again raises neither PropertyChanged nor Connected.
                if (this.isConnected != value)
                {
                    this.isConnected = value;

                    this.OnPropertyChanged(nameof(IsConnected));
                    // Handlers receive the new connection state as the event argument.
                    this.OnConnected();
                }
            }
        }

        public EnumNCState NcState
        {
            get { return this.ncState; }
            // Unlike IsInitialized and IsConnected, this setter notifies on every assignment, even
            // when the value is unchanged.
            set
            {
                this.ncState = value;
                this.OnPropertyChanged(nameof(NcState));
            }
        }
        /// <summary>
        /// Libère les ressources utilisées
        /// </summary>
        public virtual void Dispose()
        {

        }


        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate first means a handler that unsubscribes between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler _propertyChanged = this.PropertyChanged;

            if (_propertyChanged == null)
                return;

            _propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        public event EventHandler<bool> Connected;

        protected virtual void OnConnected()
        {
            EventHandler<bool> _connected = this.Connected;

            if (_connected == null)
                return;

            // Passes IsConnected as it is read at the moment of raising, which is the value just
            // stored by the setter.
            _connected(this, this.IsConnected);
        }

        public event EventHandler Initialized;

        protected virtual void OnInitialized()
        {
            EventHandler _initialized = this.Initialized;

            if (_initialized == null)
                return;

            _initialized(this, EventArgs.Empty);
        }

        #endregion

    }


}
