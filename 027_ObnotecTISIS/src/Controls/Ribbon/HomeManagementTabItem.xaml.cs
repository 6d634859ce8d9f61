/*
 * Ribbon tab code-behind that guards two buttons, support management and part management, before
 * opening a modal file reception window for the machine selected in the bound main view model.
 * Each click handler runs the same sequence: a user-rights check that only writes a trace on
 * refusal, then machine readiness checks that show a warning and stop, then creation of the window
 * with a handler-specific list of file filters. The handlers share no state beyond the
 * MainViewModel dependency property, which the host must set. When it is null, both handlers
 * behave as if no machine is selected.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.ReceptionFile;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.MonitorView;


namespace Obnotec.TISIS.Controls.Ribbon
{
    /// <summary>
    /// Interaction logic for HomeManagementTabItem.xaml
    /// </summary>
	public partial class HomeManagementTabItem
    {
        public HomeManagementTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered with a null default and no metadata options, so setting it triggers no layout
        /// pass or change callback; neither click handler reads it.
        /// </summary>
        public static readonly DependencyProperty MainViewProperty = DependencyProperty.Register(
            nameof(MainView), //Name of the Property
            typeof(MonitorMainView), //Type of the property
            typeof(HomeManagementTabItem), //Type of the class to which it is declared.
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None)
        );

        /// <summary>
        /// Source of the selected machine for both handlers; the null default means no machine
        /// until the host assigns or binds a view model.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
            nameof(MainViewModel), //Name of the Property
            typeof(MainViewModel), //Type of the property
            typeof(HomeManagementTabItem), //Type of the class to which it is declared.
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None)
        );

        public MonitorMainView MainView
        {
            get { return (MonitorMainView)GetValue(MainViewProperty); }
            set { SetValue(MainViewProperty, value); }
        }

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }

        /// <summary>
        /// Returns false only when a machine is selected and its status reports not program ready.
        /// With no view model or no selected machine it returns true, so the editors can open
        /// without any machine.
        /// </summary>
        private bool IsCorrectSelectedMachineForProgramEditor()
        {
            bool _IsOk = false;

            var _SelectedMachine = MainViewModel?.SelectedMachine;
            if (_SelectedMachine != null)
            {
                if (_SelectedMachine.GetMachineStatus().IsProgramReady)
                {
                    _IsOk = true;
                }
            }
            else
            {
                _IsOk = true;
            }

            return _IsOk;
        }

        /// <summary>
        /// Each failing check ends the handler, so the window opens only after rights, program
        /// readiness and general readiness all pass. Example: a selected machine that is program
        /// ready but not ready passes the first machine check and stops at the second warning.
        /// </summary>
        private void ButtonSupportManagement_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // A refused right is only written to the trace listeners; the user sees no message and
            // nothing opens.
            if (!UserRights.IsGranted(EnumApplicationOption.SupportManagement))
            {
                Trace.TraceData(
                    TraceLevel.Error,
                    ApplicationDiagnostic.ApplicationDiagnosticFunc.General.ToString(),
                    ApplicationDiagnostic.ApplicationDiagnosticEvent.ProgramEditor.ToString(),
                    MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name,
                    ApplicationLanguage.Current?.GetValue(232),
                    GetType().Name,
                    (int)ApplicationDiagnostic.ApplicationDiagnosticResult.Information);
                return;
            }

            if (!IsCorrectSelectedMachineForProgramEditor())
            {
                var _Result = MessageBox.Show(
                    ApplicationLanguage.Current?.GetValue((int)LanguageMessage.LanguageMessageCode.XMessageBoxContentWarningEditorSupport) ?? string.Empty,
                    string.Empty,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Warning);
                return;
            }

            // Runs only when a machine is selected; with none, the window still opens and the null
            // machine is passed to both setters below.
            if (MainViewModel?.SelectedMachine != null)
            {
                if (!MainViewModel.SelectedMachine.GetMachineStatus().IsReady)
                {
                    var _Result = MessageBox.Show(
                        ApplicationLanguage.Current?.GetValue((int)LanguageMessage.LanguageMessageCode.XMessageBoxContentWarningEditorMachineNotReayToEdit) ?? string.Empty,
                        string.Empty,
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                    return;
                }
            }

            // The owner is the window hosting this tab, so the dialog stays in front of it;
            // support management offers only the path and file filters.
            var ReceptionProgramWindow = new ReceptionProgramWindow(Window.GetWindow(this))
            {
                FilterExtension = new ObservableCollection<string>()
                {
                    AbstractLanguage.XLanguageMainWindowHeaderXTwoDotXPath,
                    AbstractLanguage.XLanguageMainWindowHeaderXTwoDotXFile,
                }
            };

            // Path and machine both come from the same selected machine, which may be null when
            // nothing is selected.
            ReceptionProgramWindow.SetCurrentPath(MainViewModel?.SelectedMachine);
            ReceptionProgramWindow.Title = ApplicationLanguage.Current?.GetValue((int)LanguageMessage.LanguageMessageCode.XWindowTitleSupportManagement) ?? string.Empty;
            ReceptionProgramWindow.SetCurrentMachine(MainViewModel?.SelectedMachine);
            // ShowDialog blocks until the window closes, and its result is not used.
            ReceptionProgramWindow.ShowDialog();
        }

        private void ButtonPartManagement_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (!UserRights.IsGranted(EnumApplicationOption.PartManagement))
            {
                Trace.TraceData(
                    TraceLevel.Error,
                    ApplicationDiagnostic.ApplicationDiagnosticFunc.General.ToString(),
                    ApplicationDiagnostic.ApplicationDiagnosticEvent.ProgramEditor.ToString(),
                    MethodInfo.GetCurrentMethod().DeclaringType.Name,
                    MethodInfo.GetCurrentMethod().Name,
                    ApplicationLanguage.Current?.GetValue(232),
                    GetType().Name,
                    (int)ApplicationDiagnostic.ApplicationDiagnosticResult.Information);
                return;
            }

            // Unlike the support handler, a machine that is not program ready can still pass if it
            // is ready for part preparation. Example: IsProgramReady false and
            // IsPartPreparationReady true skips the warning and goes on to the IsReady check.
            if (!IsCorrectSelectedMachineForProgramEditor())
            {
                // MainViewModel and SelectedMachine are dereferenced without null checks because a
                // false result above already implies both are non-null.
                if (!MainViewModel.SelectedMachine.GetMachineStatus().IsPartPreparationReady)
                {
                    var _Result = MessageBox.Show(
                        ApplicationLanguage.Current?.GetValue((int)LanguageMessage.LanguageMessageCode.XMessageBoxContentWarningEditorSupport) ?? string.Empty,
                        string.Empty,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Warning);
                    return;
                }
            }

            if (MainViewModel?.SelectedMachine != null)
            {
                if (!MainViewModel.SelectedMachine.GetMachineStatus().IsReady)
                {
                    var _Result = MessageBox.Show(
                        ApplicationLanguage.Current?.GetValue((int)LanguageMessage.LanguageMessageCode.XMessageBoxContentWarningEditorMachineNotReayToEdit) ?? string.Empty,
                        string.Empty,
                        MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                    return;
                }
            }

            // Part management adds the part list, process, PTO document and running order list
            // filters to the two used for support management, six entries in all.
            var ReceptionProgramWindow = new ReceptionProgramWindow(Window.GetWindow(this))
            {
                FilterExtension = new ObservableCollection<string>()
                {
                    AbstractLanguage.XLanguageMainWindowHeaderXTwoDotXPath,
                    AbstractLanguage.XLanguageMainWindowHeaderXTwoDotXFile,
                    AbstractLanguage.XLanguageMainWindowHeaderXTwoDotXPartlist,
                    AbstractLanguage.XLanguageMainWindowHeaderXTwoDotXProcess,
                    PTODocument.PTO_FILE_EXTENSION,
                    AbstractLanguage.XLanguageMainWindowHeaderXTwoDotXRunningOrderList
                }
            };

            ReceptionProgramWindow.SetCurrentPath(MainViewModel?.SelectedMachine);
            ReceptionProgramWindow.Title = ApplicationLanguage.Current?.GetValue((int)LanguageMessage.LanguageMessageCode.XWindowTitlePartManagement) ?? string.Empty;
            ReceptionProgramWindow.SetCurrentMachine(MainViewModel?.SelectedMachine);
            ReceptionProgramWindow.ShowDialog();
        }
    }
}
