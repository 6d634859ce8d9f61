/*
 * Covers one part of the main view model: the startup license check, finding the program editor
 * for a document, sending help requests, and tracking which view is selected, plus bindable
 * properties whose setters raise PropertyChanged. CheckLicense is static and reads the logged-on
 * user's license state through UserViewModel.Current, then shows dialogs or message boxes and can
 * post a SHUTDOWN event to the Mediator. The selection logic works on the Views tree: SelectedView
 * records the previous view, disposes it, works out the root view and then recursively updates
 * every view's IsSelected flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Obnotec.TISIS.CAM.Bridge.License;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Controls.License;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Pilot;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Views.DocumentView;
using Obnotec.TISIS.Views.EditionView;
using Obnotec.TISIS.Views.MonitorView;
using Obnotec.TISIS.Views.ViewHelper;
using ISOTextEditor;
using TISIS.Help.Client;
using TISIS.Help.Common.Enums;
using TISIS.Help.Communication;
using System.Linq;
using System;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS
{
    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, IMachineManager, IThreadingManager
    {
        #region Methods
        /// <summary>
		/// Check license for current user logon.
		/// </summary>
		/// <param name="_ParentWindow">The parent window. If not null, the messages are shown through its dispatcher.</param>
		public static void CheckLicense (Window _ParentWindow = null)
        {
            // Holds the nullable result of ShowDialog; only true counts as accepted, so false and
            // null both lead to the shutdown event.
            bool? _Result;

            // First check tisis licence.
            if (!UserViewModel.Current.LogonInfo.CheckTisisLocalLicense())
            {
                // IsStartupCheck is set before the dialog is shown, so the dialog knows it was
                // opened by the startup check.
                LicenseCheckDialog _Dialog = new LicenseCheckDialog();
                _Dialog.IsStartupCheck = true;
                _Result = _Dialog.ShowDialog();
                if (_Result != true)
                {
                    Mediator.Instance.AddEvent(Obnotec.TISIS.Global.Enum.EnumEvent.SHUTDOWN);
                }
            }
            if (!UserViewModel.Current.LogonInfo.CheckTisisGlobalLicense())
            {
                // Runs when the global license check fails; the same global check is made again
                // further down, after this call.
                CommonUserLoginLicense.CheckPreviousValidatedLicenses();
            }

            //Check machines licenses.
            if (!UserViewModel.Current.LogonInfo.CheckTisisLocalMachinesAndRobotLicenses(EnumProductKeyOptions.AllExceptMastercamSwiss))
            {
                // Reached only when the local machine and robot licenses fail for every product
                // key option except Mastercam Swiss, and the global license still fails.
                if (!UserViewModel.Current.LogonInfo.CheckTisisGlobalLicense())
                {
                    // Alpha builds skip all the trial handling below, so they get no trial prompt
                    // and no shutdown from this part.
                    if (!MainViewModel.Instance.IsAlphaVersion)
                    {
                        #region Check trial state.
                        // Above TrialRunningBase while the trial runs; the running-trial message shows the days
                        // left (the state less that base).
                        int _Val = CommonUserRejectedLicense.GetDummyModeState();

                        // The trial period is still running: offer to enter a license.
                        void ConfirmTrialPeriod()
                        {
                            string _Message = string.Concat(new string[]
                            {
                                CommonTranslation.GetValue("TISIS_DUMMY_MODE_TRIAL_PERIOD_EXPIRES_1", true),
                                (_Val - CommonUserRejectedLicense.TrialRunningBase).ToString(),
                                CommonTranslation.GetValue("TISIS_DUMMY_MODE_TRIAL_PERIOD_EXPIRES_2", true),
                                "\n",
                                CommonTranslation.GetValue("TISIS_DUMMY_MODE_TRIAL_PERIOD_QUESTION", true)
                            });
                            // Only Yes opens the license dialog; its result is not checked here,
                            // so a running trial goes on whatever the user does.
                            if (MessageBox.Show(_Message, "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                new LicenseCheckDialog(true).ShowDialog();
                            }
                        }

                        // The trial period is over: quit or enter a license.
                        void ConfirmExpiredTrial()
                        {
                            string _Message = string.Concat(
                                CommonTranslation.GetValue("TISIS_DUMMY_MODE_TRIAL_PERIOD_EXPIRED", true),
                                "\n",
                                CommonTranslation.GetValue("TISIS_DUMMY_MODE_TRIAL_PERIOD_QUESTION", true));
                            // Yes posts SHUTDOWN and returns at once. Otherwise the license dialog
                            // opens, and any result other than true also posts SHUTDOWN.
                            if (MessageBox.Show(_Message, "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                Mediator.Instance.AddEvent(Obnotec.TISIS.Global.Enum.EnumEvent.SHUTDOWN);
                                return;
                            }
                            bool? _DialogResult = new LicenseCheckDialog(true).ShowDialog();
                            if (_DialogResult != true)
                            {
                                Mediator.Instance.AddEvent(Obnotec.TISIS.Global.Enum.EnumEvent.SHUTDOWN);
                            }
                        }

                        // Picks the prompt from the state value: for example 150 shows the
                        // running-trial message, while 100 or less shows the expired one.
                        if (_Val > 100)
                        {
                            if (_ParentWindow != null)
                            {
                                // With a parent window the prompt is queued on its dispatcher at
                                // ApplicationIdle priority and CheckLicense returns at once. The
                                // message then appears only after the window's pending work is
                                // done, not during this call.
                                _ParentWindow.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(ConfirmTrialPeriod));
                                return;
                            }
                            // Without a parent window the prompt runs synchronously on the calling
                            // thread before CheckLicense returns.
                            ConfirmTrialPeriod();
                        }
                        else
                        {
                            if (_ParentWindow != null)
                            {
                                _ParentWindow.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(ConfirmExpiredTrial));
                                return;
                            }
                            ConfirmExpiredTrial();
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Get the program editor that is associated with the given pto document.
        /// </summary>
        /// <param name="pTODocument"></param>
        /// <returns></returns>
        virtual public ISOProgramEditor GetISOProgramEditor(ProgramDocumentBase pTODocument)
        {
            //Get the first document view that contains the given pto document. 
            DocumentView _DocumentView = Views.OfType<DocumentView>().FirstOrDefault((x) => x.Document == pTODocument);
            // Returns null when no DocumentView in Views holds the document, compared with ==; the
            // first match wins if several do.
            if (_DocumentView == null)
            {
                return null;
            }
            //Get the edition view that is contained in the document view.
            EditionMainView _EditionView;
            // Looks for an EditionMainView under the document view; if there is none, the method
            // returns null rather than an editor.
            _EditionView = View.GetChildOf<EditionMainView>(_DocumentView);
            //Get the program editor that is contained in the edition view.
            return _EditionView == null ? null : _EditionView.ProgramEditor;
        }

        /// <summary>
        /// The setter replaces the whole collection and raises PropertyChanged for "Documents";
        /// changes to items inside it are reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<DocumentBase> Documents
        {
            get
            {
                return m_Documents;
            }
            set
            {
                m_Documents = value;
                NotifyPropertyChanged("Documents");
            }
        }

        //Check the help right, then send the help data to the help client
        private void SendHelpData(HelpData _HelpData)
        {
            // Checks the CONSULT_HELP_UNAVAILABLE application option against the user's rights and
            // shows an information message with USER_RIGHT_DENIED when it is not accessible.
            if (!CommonUserRights.IsApplicationOptionsAccessible(MainViewModel.Instance.UserRight, EnumApplicationOption.CONSULT_HELP_UNAVAILABLE))
            {
                CommonUserMessageManager.ShowMessageManager(new Message(EnumMessageLevel.INFORMATION), EnumValidationMessage.USER_RIGHT_DENIED, "CONSULT_HELP_UNAVAILABLE", "", "", 100);
            }
            // The help client is fetched on first use and cached in helpClient, which ShowHelp()
            // without parameters shares.
            if (helpClient == null)
            {
                helpClient = TISISHelpClient.GetInstance();
            }
            helpClient.SendHelpCommand(_HelpData);
        }

        /// <summary>
        /// Show the help for the given pto document.
        /// </summary>
        /// <param name="_Document">The pto document.</param>
	    public void ShowHelp(ProgramDocumentBase _Document)
        {
            // A null document is ignored, and no help request is sent.
            if (_Document == null) return;
            EnumHelpDocumentationType _HelpDocumentationType = EnumHelpDocumentationType.Technical;
            // Mastercam machines get operator documentation and every other ISO type gets
            // technical documentation. For example, a document on a MASTERCAM machine sends
            // Operator together with its name, language and machine name.
            if (_Document.Machine.ISOType == EnumISOType.MASTERCAM)
            {
                _HelpDocumentationType = EnumHelpDocumentationType.Operator;
            }
            SendHelpData(new HelpData(_Document.DocumentName, HelpManager.Settings.Language,
                _Document.Machine.Name, _HelpDocumentationType));
        }

        /// <summary>
        /// Show the help based on the current view.
        /// </summary>
        public void ShowHelp()
        {
            // Makes the same rights check and message as SendHelpData, then sends a null HelpData,
            // so the request carries no document, machine or language.
            if (!CommonUserRights.IsApplicationOptionsAccessible(MainViewModel.Instance.UserRight, EnumApplicationOption.CONSULT_HELP_UNAVAILABLE))
            {
                CommonUserMessageManager.ShowMessageManager(new Message(EnumMessageLevel.INFORMATION), EnumValidationMessage.USER_RIGHT_DENIED, "CONSULT_HELP_UNAVAILABLE", "", "", 100);
            }
            if (helpClient == null)
            {
                helpClient = TISISHelpClient.GetInstance();
            }
            helpClient.SendHelpCommand(null);
        }

        public MachineInformations MachineInformations { get => machineInformations; set => machineInformations = value; }

        public ObservableCollection<IView> Views {
            get {
                return m_Views;
            }
            set {
                m_Views = value;
                NotifyPropertyChanged("Views");
            }
        }

        public bool IsInitialized { get => isInitialized; set => isInitialized = value; }
        /// <summary>
        /// The previous selection is stored in the activeView field; only the SelectedView setter
        /// writes it in this code.
        /// </summary>
        public IView LastSelectedView { get => activeView; set => activeView = value; }

        /// <summary>
        /// Setting the property to the view it already holds still updates LastSelectedView and,
        /// once initialized, still runs the monitoring rights check.
        /// </summary>
        public IView SelectedView {
            get {
                return m_SelectedView;
            }
            set {
                LastSelectedView = m_SelectedView;
                //check the monitoring right anytime a monitor view is selected
                if (IsInitialized)
                {
                    // The monitoring right is checked only after IsInitialized is true, so a
                    // monitor view selected during startup skips it.
                    if (value is MonitorMainView)
                    {
                        CommonUserRights.CheckApplicationOptions(new EnumApplicationOption[] { EnumApplicationOption.MONITORING });
                    }
                }
                if (value != m_SelectedView)
                {
                    // The view being deselected is disposed before the new one is stored, so that
                    // view object should not be selected again.
                    if (m_SelectedView != null)
                        m_SelectedView.Dispose();
                    m_SelectedView = value;
                    // The root view is worked out before PropertyChanged is raised, so listeners
                    // to SelectedView already see the matching SelectedRootView.
                    SelectedRootView = GetRootView(m_SelectedView);
                    NotifyPropertyChanged("SelectedView");
                    // The cast to object makes this a reference null check that skips any
                    // overloaded equality operator.
                    if ((object)m_SelectedView != null)
                    {
                        m_SelectedView.Focus();
                    }                   
                    // Selection flags are rebuilt from the top-level Views on every change.
                    RefreshSelectedStates(Views);
                }
            }
        }

        /// <summary>
        /// Looks only one level deep. It returns the view itself if it is top-level, or the first
        /// top-level view whose direct SubViews contain it. Otherwise it returns null, and the same
        /// holds for deeper views.
        /// </summary>
        public IView GetRootView(IView _View)
        {
            if (Views.Contains(_View))
            {
                return _View;
            }
            foreach (IView _RootView in Views)
            {
                if (_RootView.SubViews.Contains(_View))
                {
                    return _RootView;
                }
            }
            return null;
        }

        public IView SelectedRootView {
            get {
                return m_SelectedRootView;
            }
            set {
                m_SelectedRootView = value;
                NotifyPropertyChanged("SelectedRootView");
            }
        }

        /// <summary>
        /// Recurses through every level. A view is marked selected if it is the selected view or
        /// directly contains it, for example root R with selected child S gives both R and S true.
        /// Other views are cleared only when they are currently true, so views that are already
        /// unselected are not written.
        /// </summary>
        protected void RefreshSelectedStates(IList<IView> _Views)
        {
            foreach (IView _IView in _Views)
            {
                if (_IView == m_SelectedView)
                {
                    _IView.IsSelected = true;
                }
                else if (_IView.SubViews.Contains(m_SelectedView))
                {
                    _IView.IsSelected = true;
                }
                else if (_IView.IsSelected == true)
                {
                    _IView.IsSelected = false;
                }
                RefreshSelectedStates(_IView.SubViews);
            }
        }

        /// <summary>
        /// Show whether the version is and Alpha version.
        /// </summary>
        public bool IsAlphaVersion {
            get {
                // True only when the build's compilation configuration is Alpha; CheckLicense uses
                // this to skip the trial prompts.
                return CurrentTFOInformation.CompilationConfiguration == CompilationConfiguration.Alpha;
            }
        }

        /// <summary>
        /// Show whether the version is and debug version.
        /// </summary>
        public bool IsDebugVersion {
            get {
                // True only for the Debug compilation configuration.
                return CurrentTFOInformation.CompilationConfiguration == CompilationConfiguration.Debug;
            }
        }

        public HelpManager HelpManager {
            get {
                return m_HelpManager;
            }
            set {
                m_HelpManager = value;
                NotifyPropertyChanged("HelpManager");
            }
        }

        public ObservableCollection<IService> Services {
            get {
                return m_Services;
            }
            set {
                m_Services = value;
                NotifyPropertyChanged("Services");
            }
        }

        public ObservableCollection<TRIMachine> MachineMonitors
        {
            get {
                return m_MachineMonitors;
            }
            set
            {
                m_MachineMonitors = value;
                NotifyPropertyChanged("MachineMonitors");
            }
        }

        public MastercamSwissLicensesInfo MastercamSwissLicensesInfo {
            get
            {
                return m_MastercamSwissLicensesInfo;
            }
            set
            {
                m_MastercamSwissLicensesInfo = value;
                NotifyPropertyChanged("MastercamSwissLicensesInfo");
            }
        }

        public bool MastercamSwissLicensesChecked {
            get
            {
                return m_MastercamSwissLicensesChecked;
            }
            set
            {
                m_MastercamSwissLicensesChecked = value;
                NotifyPropertyChanged("MastercamSwissLicensesChecked");
            }
        }

        /// <summary>
        /// Get the last selected machine monitor.
        /// </summary>
        public TRIMachine LastSelectedMachineMonitor {
            get
            {
                return m_LastSelectedMachineMonitor;
            }
            set
            {
                m_LastSelectedMachineMonitor = value;
                NotifyPropertyChanged("LastSelectedMachineMonitor");
            }
        }

        public void RemoveMachineMonitor(TRIMachine _MachineMonitor)
        {
            // Queued on the application dispatcher at Normal priority, so the method returns
            // before the TRI server is closed. A null monitor is ignored inside the queued action,
            // and the monitor stays in MachineMonitors.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                    if (_MachineMonitor == null)
                        return;
                _MachineMonitor.CloseTRIServer();
            }));
        }

        #endregion
    }
}
