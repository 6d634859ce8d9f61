/*
 * Links one machine's communication services to the WPF user interface. The constructor creates a
 * polling service, a program loader and features to get and list programs, and gives each a
 * reference to this controller. State properties raise change notifications on the UI dispatcher.
 * Initialize must run before any transfer or fetch, because those use the wait screen and busy
 * view of the stored main view model. Transfers and fetches run on newly started tasks and switch
 * to the dispatcher for every UI change. They show the busy view while working, hide it
 * afterwards, and report a FocasException in a message box instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Singletons;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Base.Framework.Contracts;
using Obnotec.TISIS.Services.Focas.Configuration;
using Obnotec.TISIS.Services.Focas.Data;
using Obnotec.TISIS.Services.Focas.Features;
using Obnotec.TISIS.Services.Focas.Properties;
using Obnotec.TISIS.Views.Pilot.SDFView;
using EnumNCMode = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumNCMode;
using EnumMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;
using Localizer = Obnotec.TISIS.Localization.LocalizationManager;

namespace Obnotec.TISIS.Services.Focas
{
    using Resources = Obnotec.TISIS.Services.Focas.Properties.Resources;

    /// <summary>The NC controller</summary>
    public partial class NCController : INotifyPropertyChanged
    {
        /// <summary>
        /// Polling service; Start, Stop and SendKey are all passed on to it.
        /// </summary>
        private MachineInfoPollingService m_MachineInfoService;
        /// <summary>
        /// Loader that checks and sends part files for TransferAndActivateProgramAsync.
        /// </summary>
        private PartProgramLoader m_NCTransferService;
        /// <summary>
        /// Feature used both for the readiness checks and for reading a program back from the
        /// machine.
        /// </summary>
        private ProgramGetFeature m_ProgramGetFeature;
        private ProgramListFeature m_ProgramListFeature;
        private MainViewModel m_MainViewModel;
        private EnumNCMode m_NCMode;
        internal EnumMachineType m_MachineType;
        private NCConfiguration m_NCConfiguration;
        private int m_MachineID;
        /// <summary>
        /// Name of the program the machine reports as selected; GetProgramFromNCAsync compares
        /// requests against it.
        /// </summary>
        private string m_SelectedProgram;

        /// <summary>Creates a new instance of the <see cref="NCController" /> class</summary>
        public NCController()
        {
            // Each helper receives this controller instance, so all four share the same state and
            // main view model.
            m_MachineInfoService = new MachineInfoPollingService(this);
            m_NCTransferService = new PartProgramLoader(this);
            m_ProgramGetFeature = new ProgramGetFeature(this);
            m_ProgramListFeature = new ProgramListFeature(this);
        }

        #region Accessors
        /// <summary>Gets the current NC configuration</summary>
        public NCConfiguration Configuration
        {
            get { return m_NCConfiguration; }
            set { m_NCConfiguration = value; }
        }

        /// <summary>
        /// Public backing field for NCState; writing it directly skips the change notification that
        /// the property setter raises.
        /// </summary>
        public EnumNCState m_NCState;
        /// <summary>Gets or sets the current state of the communication</summary>
        public EnumNCState NCState
        {
            get { return m_NCState; }
            set
            {
                m_NCState = value;
                // Invoke is synchronous, so a setter called from a background thread blocks until
                // the UI thread runs the notification at ApplicationIdle priority.
                // CallerMemberName turns the call into "NCState".
                Application.Current.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new Action(() => this.OnPropertyChanged()));
            }
        }

        /// <summary>Gets or sets the NC mode of the machine</summary>
        public EnumNCMode NCMode
        {
            get { return m_NCMode; }
            set
            {
                m_NCMode = value;
                Application.Current.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new Action(() => this.OnPropertyChanged()));
            }
        }

        /// <summary>Gets or sets the machine type</summary>
        public EnumMachineType MachineType
        {
            get { return m_MachineType; }
            set
            {
                m_MachineType = value;
                Application.Current.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new Action(() => this.OnPropertyChanged()));
            }
        }

        /// <summary>Gets or sets the machine ID</summary>
        public int MachineID
        {
            get { return m_MachineID; }
            set
            {
                m_MachineID = value;
                Application.Current.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new Action(() => this.OnPropertyChanged()));
            }
        }

        /// <summary>Gets or sets the name of the selected program</summary>
        public string SelectedProgram
        {
            get { return m_SelectedProgram; }
            set
            {
                m_SelectedProgram = value;
                Application.Current.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new Action(() => this.OnPropertyChanged()));
            }
        }
        #endregion

        #region Features
        /// <summary>Checks if the file can be transferred / wrote</summary>
        /// <param name="_File">The file to check</param>
        /// <param name="_Message">[out] An additional message for the box</param>
        /// <returns>True if the control is ready, else false</returns>
        public bool CheckTransferReady(PartFile _File, out string _Message)
        {
            // Readiness check only; the send itself happens in TransferAndActivateProgramAsync.
            return m_NCTransferService.CanTransfer(_File, out _Message);
        }

        /// <summary>Checks if the program can be recieved from the NC machine</summary>
        /// <param name="_ProgramName">The name of the program to receive</param>
        /// <param name="_Message">[out] A message containing a reason why the NC machine is not ready</param>
        /// <returns>True if the program received check is ready, else false</returns>
        public bool CheckRecieveReady(string _ProgramName, out string _Message)
        {
            // This overload returns a message for the caller. GetProgramFromNCAsync uses a
            // different overload that takes the busy view.
            return m_ProgramGetFeature.CheckReady(_ProgramName, out _Message);
        }

        /// <summary>Checks if the program list can be fetched</summary>
        /// <param name="_Message">[out] An additional message for the user</param>
        /// <returns>True if the program list can be fetched, else false</returns>
        public bool CheckGetProgramListReady(out string _Message)
        {
            return m_ProgramListFeature.CheckReady(out _Message);
        }

        /// <summary>Transfers the NC program to the machine and activates it</summary>
        /// <param name="_File">The file containing the programm to be started</param>
        /// <returns>A task to be awaited</returns>
        public Task TransferAndActivateProgramAsync(PartFile _File)
        {
            // The delegate runs on the thread pool once Start is called. Because a FocasException
            // is caught inside, awaiting the task completes normally in that case, and only other
            // exceptions fault it.
            Task t = new Task(delegate ()
            {
                // The busy view and wait screen are set up on the UI thread before the send
                // starts, so progress is visible for the whole transfer.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    m_MainViewModel.IsBusyView.Visibility = Visibility.Visible;
                    WaitScreenInfo _Info = new WaitScreenInfo();
                    _Info.Minimum = ResourceReader.ReadInt32(56608);
                    _Info.Maximum = ResourceReader.ReadInt32(56612);
                    _Info.Value = ResourceReader.ReadInt32(56616);
                    _Info.Text = Localizer.Translate(StringResources.ReadInternedString(130350), ResourceReader.ReadInt32(56620) != 0);
                    m_MainViewModel.UpdateWaitScreen(_Info);
                }));
                try
                {
                    // Runs on the task's thread and receives the busy view used for the wait
                    // display during the send.
                    m_NCTransferService.SendPartFile(_File, m_MainViewModel.IsBusyView);
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => m_MainViewModel.IsBusyView.Visibility = Visibility.Hidden));
                    // Reached only after a successful send, so the controller returns to the MDI
                    // menu only when the program really arrived. A FocasException skips this step
                    // and leaves the current view in place.
                    this.Return();
                }
                catch (FocasException exp)
                {
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        // The detail code is shown only when it is non-zero. For example,
                        // ReturnCode -8 with DetailErrorCode 5 gives the message, a line break,
                        // part 1 text, -8, part 2 text, 5, a space and the detail text.
                        if (exp.DetailErrorCode != 0)
                            System.Windows.MessageBox.Show(exp.Message + "\n" + Resources.EXT_CONTROLLERERRORPART1 + exp.ReturnCode + Resources.EXT_CONTROLLERERRORPART2 + exp.DetailErrorCode + " " + exp.ErrorDetail, "", MessageBoxButton.OK, MessageBoxImage.Error);
                        else
                            System.Windows.MessageBox.Show(exp.Message + "\n" + Resources.EXT_CONTROLLERERRORPART1 + exp.ReturnCode + " " + exp.ErrorDetail, "", MessageBoxButton.OK, MessageBoxImage.Error);
                        // The busy view is hidden in the failure path as well, so the UI never
                        // stays blocked after an error.
                        m_MainViewModel.IsBusyView.Visibility = Visibility.Hidden;
                    }));
                }
            });
            t.Start();
            return t;
        }
        #endregion

        #region Methods
        /// <summary>Returns to the MDI menu</summary>
        private void Return()
        {
            // Uses the first SDFMainView among the registered views; if there is none, the method
            // does nothing and no key is sent.
            SDFMainView _View = m_MainViewModel.Views.OfType<SDFMainView>().FirstOrDefault();
            if (_View != null)
            {
                // The view switch is marshalled to the UI thread, but the wait below runs on the
                // calling thread.
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => m_MainViewModel.SetCurrentView(_View)));

                // Polls until the view is shown. Both callers run this inside a task; called on
                // the UI thread, the loop would block the dispatcher that has to display the view.
                while (!_View.IsVisible)
                {
                    Thread.Sleep(Resources.REGION_MAINWINDOW_WAITTIMEINMS);
                }

                // One more wait after the view becomes visible, before the key is sent to the
                // machine.
                Thread.Sleep(Resources.REGION_MAINWINDOW_WAITTIMEINMS);

                // The key goes out through the polling service, like every other SendKey call.
                this.SendKey(EnumNCKey.ReturnToMDI);
            }
        }

        /// <summary>Gets a list of programs currently as a file on the NC machine</summary>
        /// <returns>An enumerator to the file list synchronous</returns>
        public IEnumerable<NCProgramInfo> GetNCProgramList()
        {
            // Runs synchronously on the caller's thread with a new wait screen info. The returned
            // list is whatever the feature writes to its out parameter.
            WaitScreenInfo _WaitingScreenInfo = new WaitScreenInfo();
            IList<NCProgramInfo> _ProgramList;
            short _Result = m_ProgramListFeature.GetProgramList(_WaitingScreenInfo, out _ProgramList);
            return _ProgramList;
        }

        /// <summary>Gets the NC program using an asynchronous method</summary>
        /// <param name="_ProgramName">Name of the program to get</param>
        /// <returns>An asynchronous task</returns>
        public Task<string> GetProgramFromNCAsync(string _ProgramName)
        {
            // The task picks one of two paths: the program currently selected on the machine, or
            // any other stored program.
            Task<string> res = new Task<string>(() =>
            {
                string _Program = "";
                // The comparison ignores case through ToUpper, so a request for "o1234" matches a
                // selected "O1234".
                if (_ProgramName.ToUpper() == SelectedProgram.ToUpper())
                {
                    // The current view is saved before Return switches to SDFMainView, so it can
                    // be restored whatever the readiness check returns.
                    IView _View = m_MainViewModel.CurrentView;
                    // Brings the machine back to the MDI menu before the selected program is read.
                    // Return blocks until the menu view is visible and the key is sent.
                    this.Return();
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        WaitScreenInfo _Info = new WaitScreenInfo();
                        _Info.Minimum = ResourceReader.ReadInt32(56740);
                        _Info.Maximum = ResourceReader.ReadInt32(56744);
                        _Info.Value = ResourceReader.ReadInt32(56748);
                        _Info.Text = Localizer.Translate(StringResources.ReadInternedString(130520), ResourceReader.ReadInt32(56752) != 0);
                        m_MainViewModel.UpdateWaitScreen(_Info);
                    }));
                    try
                    {
                        // When the check fails, the saved view is restored, no program is read and
                        // the task returns an empty string.
                        if (m_ProgramGetFeature.CheckReady(m_MainViewModel.IsBusyView, _ProgramName))
                        {
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                m_MainViewModel.SetCurrentView(_View);
                                m_MainViewModel.IsBusyView.Visibility = Visibility.Visible;
                            }));
                            // The selected program is read with GetSelectedProgram, while other
                            // programs use GetProgram below. The result code is not checked; only
                            // the out text is returned.
                            short _Result = m_ProgramGetFeature.GetSelectedProgram(m_MainViewModel.IsBusyView, _ProgramName, out _Program);
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                m_MainViewModel.IsBusyView.Visibility = Visibility.Hidden;
                            }));
                        }
                        else
                        {
                            // Restores the saved view in the not-ready case without showing the
                            // busy view.
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                m_MainViewModel.SetCurrentView(_View);
                            }));
                        }
                    }
                    catch (FocasException _Exp)
                    {
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            if (_Exp.DetailErrorCode != 0)
                                System.Windows.MessageBox.Show(_Exp.Message + "\n" + Resources.EXT_CONTROLLERERRORPART1 + _Exp.ReturnCode + Resources.EXT_CONTROLLERERRORPART2 + _Exp.DetailErrorCode + " " + _Exp.ErrorDetail, "", MessageBoxButton.OK, MessageBoxImage.Error);
                            else
                                System.Windows.MessageBox.Show(_Exp.Message + "\n" + Resources.EXT_CONTROLLERERRORPART1 + _Exp.ReturnCode + " " + _Exp.ErrorDetail, "", MessageBoxButton.OK, MessageBoxImage.Error);
                            m_MainViewModel.IsBusyView.Visibility = Visibility.Hidden;
                        }));
                    }
                }
                else
                {
                    // Programs that are not selected are read directly, without a view switch or a
                    // return to the MDI menu.
                    try
                    {
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            m_MainViewModel.IsBusyView.Visibility = Visibility.Visible;
                            WaitScreenInfo _Info = new WaitScreenInfo();
                            _Info.Minimum = ResourceReader.ReadInt32(56764);
                            _Info.Maximum = ResourceReader.ReadInt32(56768);
                            _Info.Value = ResourceReader.ReadInt32(56772);
                            _Info.Text = Localizer.Translate(StringResources.ReadInternedString(130350), ResourceReader.ReadInt32(56776) != 0);
                            m_MainViewModel.UpdateWaitScreen(_Info);
                        }));
                        // Runs on the task's thread while the busy view set up above stays
                        // visible.
                        short _Result = m_ProgramGetFeature.GetProgram(m_MainViewModel.IsBusyView, _ProgramName, out _Program);
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            m_MainViewModel.IsBusyView.Visibility = Visibility.Hidden;
                        }));
                    }
                    catch (FocasException _Exp)
                    {
                        // Same error display as in the other paths; _Program stays empty, so the
                        // task returns "".
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            if (_Exp.DetailErrorCode != 0)
                                System.Windows.MessageBox.Show(_Exp.Message + "\n" + Resources.EXT_CONTROLLERERRORPART1 + _Exp.ReturnCode + Resources.EXT_CONTROLLERERRORPART2 + _Exp.DetailErrorCode + " " + _Exp.ErrorDetail, "", MessageBoxButton.OK, MessageBoxImage.Error);
                            else
                                System.Windows.MessageBox.Show(_Exp.Message + "\n" + Resources.EXT_CONTROLLERERRORPART1 + _Exp.ReturnCode + " " + _Exp.ErrorDetail, "", MessageBoxButton.OK, MessageBoxImage.Error);
                            m_MainViewModel.IsBusyView.Visibility = Visibility.Hidden;
                        }));
                    }
                }

                // Returns an empty string after a failed readiness check or a caught
                // FocasException, so callers cannot tell those cases apart from the returned text
                // alone.
                return _Program;
            });
            res.Start();
            return res;
        }
        #endregion

        #region Methods / Service

        /// <summary>Starts the NC service</summary>
        public void Start()
        {
            // Starts polling of machine information; the other features are not started here.
            m_MachineInfoService.Start();
        }

        /// <summary>Stops the NC service</summary>
        public void Stop()
        {
            // Stops only the polling service.
            m_MachineInfoService.Stop();
        }

        /// <summary>Sends a key to the NC machine</summary>
        /// <param name="_Key">The key to send</param>
        public void SendKey(EnumNCKey _Key)
        {
            // Also used by Return to send ReturnToMDI after the menu view is shown.
            m_MachineInfoService.SendKey(_Key);
        }
        #endregion

        #region Command / Initializing
        /// <summary>Initializes the NC controller</summary>
        /// <param name="_Configuration">The NC communication configuration</param>
        /// <param name="_MainViewModel">The main view model</param>
        public void Initialize(NCConfiguration _Configuration, MainViewModel _MainViewModel)
        {
            // Both values are stored as given. The async methods and Return dereference the main
            // view model, so they depend on this call.
            m_NCConfiguration = _Configuration;
            m_MainViewModel = _MainViewModel;
        }
        #endregion

        #region INotifyPropertyChanged Members
        /// <summary>Defines a new property changed event handler</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Is called if a property of the machine information has been changed</summary>
        /// <param name="_PropertyName">The name of the property that has changed</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null dereference.
            PropertyChangedEventHandler _Handler = PropertyChanged;
            if (_Handler != null)
            {
                // The event is raised on the thread that calls this method; the property setters
                // route it through the dispatcher.
                _Handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
