/*
 * Builds, starts and tears down the NC controllers that the service manages. Start looks at
 * BackendManager.RunningMode. In the two development modes, it builds four configurations from
 * named settings: one becomes LocalController and the other three go into Controllers. In any
 * other mode, it builds only LocalController, from the standard machine stations manager. Every
 * controller receives this service and the view model stored by Initialize, so Initialize must run
 * before Start or the controllers get null. Stop stops and removes the controllers, and both
 * properties raise PropertyChanged for bindings.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Obnotec.TISIS.Service;

namespace Obnotec.TISIS.Services.Focas
{
    public partial class NCControllerService : IService, INotifyPropertyChanged
    {
        #region Variables Member

        /// <summary>
        /// Set by Start and cleared by Stop, so a second Start without a Stop, or a Stop without a
        /// Start, does nothing.
        /// </summary>
        private bool mHasStarted;

        private NCController mLocalController;
        private ObservableCollection<NCController> mControllers;

        /// <summary>
        /// Stays null until Initialize is called, and is then passed unchanged to every controller
        /// that Start creates.
        /// </summary>
        private MainViewModel mMainViewModel;

        #endregion Variables Member

        #region Properties

        /// <summary>
        /// Gets or sets the local machine controller. Can be null if local controller does not exist or if controller definition is not good
        /// </summary>
        public NCController LocalController
        {
            get => mLocalController;
            set
            {
                // The setter raises PropertyChanged with the name "LocalController", and that
                // includes the null that Stop assigns.
                mLocalController = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// List of find machine controller
        /// </summary>
        public ObservableCollection<NCController> Controllers
        {
            get => this.mControllers;
            set
            {
                // Replacing the whole collection raises PropertyChanged, while Add and Remove on
                // it are reported only through the ObservableCollection's own CollectionChanged
                // event.
                this.mControllers = value;
                this.OnPropertyChanged();
            }
        }

        #endregion Properties

        #region Constructor

        public NCControllerService()
        {
            // Created here so that Start can Add and Stop can enumerate without null checks; it
            // stays empty outside the development modes.
            mControllers = new ObservableCollection<NCController>();
        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            this.mMainViewModel = _MainViewModel;
        }

        #endregion Constructor

        #region Public Member

        public void Start()
        {
            if (!this.mHasStarted)
            {
                this.mHasStarted = true;

                // Only Monitoring_Development and Help_Development build the four fixed
                // controllers from settings; every other mode takes the else branch.
                if (BackendManager.RunningMode == ERunningMode.Monitoring_Development ||
                    BackendManager.RunningMode == ERunningMode.Help_Development)
                {
                    // The four configuration blocks differ only in the setting-name prefix
                    // (LocalFwLib_, FirstFwLib_, SecondFwLib_, ThirdFwLib_), so a new field added
                    // to NCConfiguration or PMCAddress must be read in all four.
                    var lLocalControllerConfiguration = new Configuration.NCConfiguration
                    {
                        ConnectionType = BackendManager.Get<Configuration.EnumNCConnectionType>("LocalFwLib_ConnectionType"),
                        Port = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("LocalFwLib_Port"),
                        Address = BackendManager.Get<string>("LocalFwLib_Target"),
                        PmcAddress = new Data.PMCAddress
                        {
                            AdressType = (Data.EnumPMCAdressType)BackendManager.Get<short>("LocalFwLib_AdressType"),
                            DataType = (Data.EnumPMCDataType)BackendManager.Get<short>("LocalFwLib_DataType"),
                            StartAdress = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("LocalFwLib_StartAdress"),
                            EndAdress = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("LocalFwLib_EndAdress"),
                            PmcPath = BackendManager.Get<string>("LocalFwLib_PmcAddressPath")
                        },
                    };

                    var lFirstControllerConfiguration = new Configuration.NCConfiguration
                    {
                        ConnectionType = BackendManager.Get<Configuration.EnumNCConnectionType>("FirstFwLib_ConnectionType"),
                        Port = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("FirstFwLib_Port"),
                        Address = BackendManager.Get<string>("FirstFwLib_Target"),
                        PmcAddress = new Data.PMCAddress
                        {
                            AdressType = (Data.EnumPMCAdressType)BackendManager.Get<short>("FirstFwLib_AdressType"),
                            DataType = (Data.EnumPMCDataType)BackendManager.Get<short>("FirstFwLib_DataType"),
                            StartAdress = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("FirstFwLib_StartAdress"),
                            EndAdress = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("FirstFwLib_EndAdress"),
                            PmcPath = BackendManager.Get<string>("FirstFwLib_PmcAddressPath")
                        },
                    };

                    var lSecondControllerConfiguration = new Configuration.NCConfiguration
                    {
                        ConnectionType = BackendManager.Get<Configuration.EnumNCConnectionType>("SecondFwLib_ConnectionType"),
                        Port = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("SecondFwLib_Port"),
                        Address = BackendManager.Get<string>("SecondFwLib_Target"),
                        PmcAddress = new Data.PMCAddress
                        {
                            AdressType = (Data.EnumPMCAdressType)BackendManager.Get<short>("SecondFwLib_AdressType"),
                            DataType = (Data.EnumPMCDataType)BackendManager.Get<short>("SecondFwLib_DataType"),
                            StartAdress = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("SecondFwLib_StartAdress"),
                            EndAdress = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("SecondFwLib_EndAdress"),
                            PmcPath = BackendManager.Get<string>("SecondFwLib_PmcAddressPath")
                        },
                    };

                    var lThirdControllerConfiguration = new Configuration.NCConfiguration
                    {
                        ConnectionType = BackendManager.Get<Configuration.EnumNCConnectionType>("ThirdFwLib_ConnectionType"),
                        Port = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("ThirdFwLib_Port"),
                        Address = BackendManager.Get<string>("ThirdFwLib_Target"),
                        PmcAddress = new Data.PMCAddress
                        {
                            AdressType = (Data.EnumPMCAdressType)BackendManager.Get<short>("ThirdFwLib_AdressType"),
                            DataType = (Data.EnumPMCDataType)BackendManager.Get<short>("ThirdFwLib_DataType"),
                            StartAdress = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("ThirdFwLib_StartAdress"),
                            EndAdress = (ushort)BackendManager.Get<Configuration.EnumNCConnectionType>("ThirdFwLib_EndAdress"),
                            PmcPath = BackendManager.Get<string>("ThirdFwLib_PmcAddressPath")
                        },
                    };

                    // The local controller is held apart from Controllers, so Start and Stop each
                    // handle it in a separate step.
                    this.LocalController = new NCController
                    (
						this,
                        lLocalControllerConfiguration,
                        mMainViewModel
                    );
                    // The controllers are added in First, Second, Third order, and each Add raises
                    // CollectionChanged for any bound view.
                    this.Controllers.Add(new NCController
                    (
						this,
						lFirstControllerConfiguration,
                        mMainViewModel
                    ));
                    this.Controllers.Add(new NCController
                    (
						this,
						lSecondControllerConfiguration,
                        mMainViewModel
                    ));
                    this.Controllers.Add(new NCController
                    (
						this,
						lThirdControllerConfiguration,
                        mMainViewModel
                    ));
                }
                else
                {
                    // In this branch Controllers stays empty, and the local controller takes the
                    // stations manager in place of an NCConfiguration.
                    LocalController = new NCController(this, BackendManager.StandardMachineStationsManager
						, mMainViewModel);
                }

                // The null-conditional skips the call when LocalController is null, since its
                // setter is public and accepts null.
                this.LocalController?.Start();
                // ToList takes a snapshot, so the loop starts exactly the controllers present at
                // this point even if the collection changes during the calls.
                this.Controllers.ToList().ForEach(x => x.Start());
            }
        }

        public void Stop()
        {
            if (this.mHasStarted)
            {
                this.mHasStarted = false;

                // The snapshot is needed because calling Remove on the live ObservableCollection
                // inside a foreach over it would throw InvalidOperationException.
                foreach (var lNcController in this.@Controllers.ToList())
                {
                    // Each controller is stopped before it is removed, so the list ends up empty
                    // and the next Start adds fresh controllers instead of duplicates.
                    lNcController.Stop();
                    this.Controllers.Remove(lNcController);
                }

                this.LocalController?.Stop();
                // Clearing the local controller lets the next Start build a new one from the
                // current settings and running mode.
                this.LocalController = null;
            }
        }

        #endregion Public Member
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name of the calling property, so the setters can call this
        /// method with no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // The ?. makes this do nothing when no handler is subscribed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion INotifyPropertyChanged
    }
}
