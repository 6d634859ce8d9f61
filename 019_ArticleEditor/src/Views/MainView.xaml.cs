/*
 * Code-behind for a WPF user control that holds the tool holder editing panes and handles the
 * routed commands for duplicating, undoing, importing, exporting, saving and opening the settings
 * and help windows. Each command has a CanExecute handler that reads the MainViewModel from
 * DataContext and checks for a machine, a selected holder, validation errors and
 * AuthorizationManager permissions. The matching Execute handler asks for a file path with a Win32
 * file dialog where needed, hands the work to MainViewModel and reports the result in the main
 * window's status bar. Failures are caught and shown as a MahApps message dialog on the main
 * window. Undo and redo act on the command manager of the selected holder.
 */
using ArticleEditor.Authorization;
using ArticleEditor.ViewModels;
using ArticleEditor.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISIS.Authorization;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.CommandManager;

namespace ArticleEditor.Views
{
    /// <summary>
    /// Логика взаимодействия для MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the XAML tree, so the named elements used below, such as
        /// bgSplitter3, toolHolderView and toolHolderFixationPointView, exist only after the
        /// constructor has run.
        /// </summary>
        public MainView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Метод отображения представления описания держателя инструмента
        /// </summary>
        public void ShowToolHolderView()
        {
            // The splitter and the view are switched as a pair, here and in HideToolHolderView, so
            // the two always share the same visibility.
            this.bgSplitter4.Visibility = Visibility.Visible;
            this.toolHolderView.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Collapsed, unlike Hidden, also removes both elements from layout, so they take no space
        /// while the description pane is closed.
        /// </summary>
        public void HideToolHolderView()
        {
            this.bgSplitter4.Visibility = Visibility.Collapsed;
            this.toolHolderView.Visibility = Visibility.Collapsed;
        }

        #region Отображение представления описания количества   

        /// <summary>
        /// Shows the fixation point pane only while a tool holder is selected; with no selection
        /// the call does nothing, so the pane keeps its current state. DataContext must be a
        /// MainViewModel for this to work.
        /// </summary>
        public void ShowToolHolderFixationPointView()
        {
            MainViewModel mainViewModel = (this.DataContext as MainViewModel);
            if (mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel != null)
            {
                this.bgSplitter3.Visibility = Visibility.Visible;
                this.toolHolderFixationPointView.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Hides the pane with no condition, so it can be called whether or not a holder is
        /// selected.
        /// </summary>
        public void HideToolHolderFixationPointView()
        {
            this.bgSplitter3.Visibility = Visibility.Collapsed;
            this.toolHolderFixationPointView.Visibility = Visibility.Collapsed;
        }

        #endregion
        #region Функции для DuplicateCommand

        /// <summary>
        /// WPF calls this handler often to refresh the command's enabled state, so it only reads
        /// current values: duplication is possible only when a view model is present and a holder
        /// is selected.
        /// </summary>
        private void CanExecuteDuplicateCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute = mainViewModel != null && mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel != null;
        }

        /// <summary>
        /// Clones the selected holder's SupportPackage, adjusts its type to the user's permissions,
        /// links it to the main command manager, adds it to SupportPackages and then selects the
        /// matching row in the holder grid.
        /// </summary>
        private void DuplicateExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            // Clone returns object, so the result is cast back to SupportPackage before its fields
            // are changed.
            SupportPackage newSupportPackage = (SupportPackage)mainViewModel?.ToolHoldersViewModel.SelectedToolHolderViewModel.SupportPackage.Clone();
            // The type is forced only when the user lacks one of the create permissions, so the
            // duplicate keeps a type the user may edit. With both permissions the source type
            // stays; with neither, the second block runs last and Obnotec wins.
            if (!AuthorizationManager.IsGranted(EnumPermissions.CreateObnotecSupport.ToString()))
            {
                newSupportPackage.TspkType = EnumTspkType.Customer;
                newSupportPackage.InfoPackage.TspkType = EnumTspkType.Customer;
            }
            if (!AuthorizationManager.IsGranted(EnumPermissions.CreateCustomerSupport.ToString()))
            {
                newSupportPackage.TspkType = EnumTspkType.Obnotec;
                newSupportPackage.InfoPackage.TspkType = EnumTspkType.Obnotec;
            }
            // The copy is linked to mainViewModel's CommandManager before it is added to the
            // collection.
            newSupportPackage?.InitializeTrackable(mainViewModel?.CommandManager);
            mainViewModel?.ToolHoldersViewModel?.SupportPackages.Add(newSupportPackage);
            // The row is found by the package instance that was just added. If no view model wraps
            // it, FirstOrDefault gives null and setting SelectedItem to null clears the grid
            // selection.
            var viewModel = mainViewModel?.ToolHoldersViewModel?.ToolHolderViewModels.FirstOrDefault(e => e.SupportPackage == newSupportPackage);
            this.toolHolderView.toolHolderControl.toolHolderDataGrid.SelectedItem = viewModel;
        }

        #endregion
        #region Функции для UndoCommand

        /// <summary>
        /// Undo is enabled only while a holder is selected and that holder's own CommandManager
        /// reports IsUndoEnable, so each holder keeps its own undo history; with no selection the
        /// command is disabled.
        /// </summary>
        private void CanExecuteUndoCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute = mainViewModel?.ToolHoldersViewModel?.SelectedToolHolderViewModel != null && mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel.CommandManager.IsUndoEnable;
        }

        /// <summary>
        /// Returns early without a view model; with no selected holder the null-conditional chain
        /// turns the Undo call into a no-op.
        /// </summary>
        private void UndoExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            if (mainViewModel == null)
                return;
            mainViewModel.ToolHoldersViewModel?.SelectedToolHolderViewModel?.CommandManager.Undo();

        }

        #endregion
        #region Функции для RedoCommand

        /// <summary>
        /// Same pattern as undo, using the selected holder's IsRedoEnable flag.
        /// </summary>
        private void CanExecuteRedoCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute = mainViewModel?.ToolHoldersViewModel?.SelectedToolHolderViewModel != null && mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel.CommandManager.IsRedoEnable;
        }

        /// <summary>
        /// Redo goes to the selected holder's CommandManager and is skipped when there is no view
        /// model or no selection.
        /// </summary>
        private void RedoExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            if (mainViewModel == null)
                return;
            mainViewModel.ToolHoldersViewModel?.SelectedToolHolderViewModel?.CommandManager.Redo();
        }

        #endregion

        #region Функции для ExportThpCommand

        /// <summary>
        /// Besides the conditions noted below, the handler also requires SupportPackages to hold at
        /// least one package.
        /// </summary>
        private void CanExecuteExportThpCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            // Thp export needs a machine, a selected holder without
            // validation errors plus the ExportThp permission.
            _E.CanExecute =
                mainViewModel != null &&
                mainViewModel.Machine != null &&
                mainViewModel.ToolHoldersViewModel.SupportPackages.Count > 0 &&
                mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel != null && mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel.HasErrors == false &&
                AuthorizationManager.IsGranted(EnumPermissions.ExportThp.ToString());
        }

        /// <summary>
        /// async void is needed because this is an event handler that awaits the error dialog. The
        /// default file name is the package's SupportNumber. Only a confirmed dialog leads to
        /// ExportThp and a status message, and any exception leads to a generic OperationError
        /// dialog that leaves out the exception text.
        /// </summary>
        private async void ExportThpExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            try
            {
                MainWindow mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
                MainViewModel mainViewModel = this.DataContext as MainViewModel;
                SupportPackage supportPackage = mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel?.SupportPackage;
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                    // A filter string is a description and a pattern joined by '|'; here the
                    // description is the pattern itself.
                    saveFileDialog.Filter = "*.thp|*.thp";
                    // string.Format with "{0}" turns SupportNumber into text, so for a support
                    // number 1234 the dialog opens with 1234 as the proposed name.
                    saveFileDialog.FileName = string.Format("{0}",supportPackage.InfoPackage.SupportNumber);
                bool? result = saveFileDialog.ShowDialog();
                // ShowDialog returns bool?, and only true means the user confirmed a path; false
                // and null both mean the dialog was cancelled, and then nothing is written.
                if (result == true)
                {
                    mainViewModel.ExportThp(supportPackage, saveFileDialog.FileName);
                    (System.Windows.Application.Current.MainWindow as MainWindow).SetStatusBarText(string.Format(LocalizationManager.GetLocalizedString("FilesSavedToLocal", true), saveFileDialog.FileName));
                }
            }
            catch (Exception _Ex)
            {
                await (System.Windows.Application.Current.MainWindow as MainWindow).ShowMessageAsync(LocalizationManager.GetLocalizedString("Warning", true), LocalizationManager.GetLocalizedString("OperationError", true), MessageDialogStyle.Affirmative, null);
            }
        }

        #endregion

        #region Функции для ExportAllThpCommand 

        /// <summary>
        /// Exporting every holder requires that no holder view model has errors, not only the
        /// selected one; FirstOrDefault on HasErrors returns null only when none fails validation.
        /// The same ExportThp permission as the single export applies, and no selection is needed.
        /// </summary>
        private void CanExecuteExportAllThpCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute =
                mainViewModel != null &&
                mainViewModel.Machine != null &&
                mainViewModel.ToolHoldersViewModel.SupportPackages.Count > 0 &&
                mainViewModel.ToolHoldersViewModel.ToolHolderViewModels.FirstOrDefault(e => e.HasErrors == true) == null &&
                AuthorizationManager.IsGranted(EnumPermissions.ExportThp.ToString());
        }

        /// <summary>
        /// The main window and view model are read before the try block. The proposed file name is
        /// a fixed prefix, the machine subtype's ToString and ".thp", so the Machine checked in
        /// CanExecute must still be set here. ExportAllThp receives only the path, so the model
        /// decides which packages are written.
        /// </summary>
        private async void ExportAllThpExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            MainWindow mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "*.thp|*.thp";
                saveFileDialog.FileName = "Инструменты для " + mainViewModel.Machine.MachineSubtype.ToString() + ".thp";
                bool? result = saveFileDialog.ShowDialog();
                if (result == true)
                {
                    mainViewModel.ExportAllThp(saveFileDialog.FileName);
                    (System.Windows.Application.Current.MainWindow as MainWindow).SetStatusBarText(string.Format(LocalizationManager.GetLocalizedString("FilesSavedToLocal", true), saveFileDialog.FileName));
                }
            }
            catch (Exception _Ex)
            {
                await (System.Windows.Application.Current.MainWindow as MainWindow).ShowMessageAsync(LocalizationManager.GetLocalizedString("Warning", true), LocalizationManager.GetLocalizedString("OperationError", true), MessageDialogStyle.Affirmative, null);
            }
        }

        #endregion

        #region Функции для ExportListCommand

        /// <summary>
        /// Same conditions as the full thp export but without a permission check, so any user can
        /// export the list once a machine is set and all holders pass validation.
        /// </summary>
        private void CanExecuteExportListCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute =
                mainViewModel != null &&
                mainViewModel.Machine != null &&
                mainViewModel.ToolHoldersViewModel.SupportPackages.Count > 0 &&
                mainViewModel.ToolHoldersViewModel.ToolHolderViewModels.FirstOrDefault(e => e.HasErrors == true) == null;
        }

        /// <summary>
        /// Writes the spreadsheet through ExportXlsx. The proposed name is the prefix and subtype
        /// with no extension added here. On failure the dialog shows the exception message alone,
        /// without the OperationError prefix the other handlers use.
        /// </summary>
        private async void ExportListExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            MainWindow mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "";
                saveFileDialog.FileName = "Инструменты для " + mainViewModel.Machine.MachineSubtype.ToString();
                bool? result = saveFileDialog.ShowDialog();
                if (result == true)
                {
                    mainViewModel.ExportXlsx(saveFileDialog.FileName);
                    (System.Windows.Application.Current.MainWindow as MainWindow).SetStatusBarText(string.Format(LocalizationManager.GetLocalizedString("FilesSavedToLocal", true), saveFileDialog.FileName));
                }
            }
            catch (Exception _Ex)
            {
                await mainWindow.ShowMessageAsync(LocalizationManager.GetLocalizedString("Warning", true), _Ex.Message, MessageDialogStyle.Affirmative, null);
            }
        }

        #endregion

        #region Функции для ExportTspkCommand

        /// <summary>
        /// Exporting a single package needs a machine and a selected holder without errors; unlike
        /// the thp export, no permission is checked and SupportPackages is not counted.
        /// </summary>
        private void CanExecuteExportTspkCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute = mainViewModel != null && mainViewModel.Machine != null && mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel != null && mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel.HasErrors == false;
        }

        /// <summary>
        /// The active tool lists are refreshed first so the package read afterwards reflects them.
        /// Then the selected package is written to the chosen path, and the status bar shows that
        /// path.
        /// </summary>
        private async void ExportTspkExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            try
            {
                MainWindow mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
                MainViewModel mainViewModel = this.DataContext as MainViewModel;
                mainViewModel.ToolHoldersViewModel.UpdateActiveTools(); //Обновляем список активных инструментов в ламелях
                SupportPackage supportPackage = mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel?.SupportPackage;
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // The part before '|' is the text shown in the dialog's type list, and the part
                // after it is the pattern "*.tspk" that limits which files are listed.
                saveFileDialog.Filter = "TISIS Mill Machine Package files (*.tspk)|*.tspk";
                saveFileDialog.FileName = string.Format("{0}",supportPackage.InfoPackage.SupportNumber);
                bool? result = saveFileDialog.ShowDialog();
                if (result == true)
                {
                    if(supportPackage != null)
                    {
                        mainViewModel.ExportTspk(supportPackage, saveFileDialog.FileName);
                    }
                    (System.Windows.Application.Current.MainWindow as MainWindow).SetStatusBarText(string.Format(LocalizationManager.GetLocalizedString("FilesSavedToLocal", true), saveFileDialog.FileName));
                }
            }
            catch (Exception _Ex)
            {
                // The localized OperationError text and the exception message are joined by a
                // newline, so the dialog shows the general error on one line and the cause below
                // it.
                string message = LocalizationManager.GetLocalizedString("OperationError", true) + "\n" + _Ex.Message;
                await (System.Windows.Application.Current.MainWindow as MainWindow).ShowMessageAsync(LocalizationManager.GetLocalizedString("Warning", true), message, MessageDialogStyle.Affirmative, null);
            }
        }

        #endregion
        #region Функции для ExportCsvCommand
        
        /// <summary>
        /// CSV export of one holder: the null-conditional on mainViewModel makes a missing view
        /// model count as no machine, which disables the command; a selected holder without errors
        /// is also required, and no permission is checked.
        /// </summary>
        private void CanExecuteExportCsvCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute = mainViewModel?.Machine != null && mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel != null && mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel.HasErrors == false;
        }

        /// <summary>
        /// Same flow as the tspk export, but written through ExportToolHolderInCsv, which takes a
        /// list of packages and so serves both the single and the full CSV export.
        /// </summary>
        private async void ExportCsvExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            try
            {
                MainWindow mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
                MainViewModel mainViewModel = this.DataContext as MainViewModel;
                SupportPackage supportPackage = mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel?.SupportPackage;
                SaveFileDialog saveFileDialog = new SaveFileDialog();                
                saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
                saveFileDialog.FileName = string.Format("{0}", supportPackage.InfoPackage.SupportNumber);
                bool? result = saveFileDialog.ShowDialog();
                if (result == true)
                {
                    if (supportPackage != null)
                    {
                        // The single selected package is wrapped in a one-element list to fit
                        // ExportToolHolderInCsv's parameter.
                        mainViewModel.ExportToolHolderInCsv(new System.Collections.Generic.List<SupportPackage> { supportPackage }, saveFileDialog.FileName);
                    }
                    (System.Windows.Application.Current.MainWindow as MainWindow).SetStatusBarText(string.Format(LocalizationManager.GetLocalizedString("FilesSavedToLocal", true), saveFileDialog.FileName));
                }
            }
            catch (Exception _Ex)
            {
                string message = LocalizationManager.GetLocalizedString("OperationError", true) + "\n" + _Ex.Message;
                await (System.Windows.Application.Current.MainWindow as MainWindow).ShowMessageAsync(LocalizationManager.GetLocalizedString("Warning", true), message, MessageDialogStyle.Affirmative, null);
            }
        }

        #endregion
        #region Функции для ExportAllCsvCommand

        /// <summary>
        /// Needs a machine, at least one package and no holder with errors; the null-conditional
        /// covers a missing view model, and no permission is checked.
        /// </summary>
        private void CanExecuteExportAllCsvCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute =
                mainViewModel?.Machine != null &&
                mainViewModel.ToolHoldersViewModel.SupportPackages.Count > 0 &&
                mainViewModel.ToolHoldersViewModel.ToolHolderViewModels.FirstOrDefault(e => e.HasErrors == true) == null;
        }

        /// <summary>
        /// Proposes a name from the fixed prefix, the machine subtype and ".csv", then exports
        /// every package in one file.
        /// </summary>
        private async void ExportAllCsvExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            MainWindow mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
                saveFileDialog.FileName = "Инструменты для " + mainViewModel.Machine.MachineSubtype.ToString() + ".csv";
                bool? result = saveFileDialog.ShowDialog();
                if (result == true)
                {
                    // The whole SupportPackages collection is passed, so the CSV holds every
                    // holder in the list, with or without a selection.
                    mainViewModel.ExportToolHolderInCsv(mainViewModel.ToolHoldersViewModel.SupportPackages, saveFileDialog.FileName);
                    (System.Windows.Application.Current.MainWindow as MainWindow).SetStatusBarText(string.Format(LocalizationManager.GetLocalizedString("FilesSavedToLocal", true), saveFileDialog.FileName));
                }
            }
            catch (Exception _Ex)
            {
                string message = LocalizationManager.GetLocalizedString("OperationError", true) + "\n" + _Ex.Message;
                await (System.Windows.Application.Current.MainWindow as MainWindow).ShowMessageAsync(LocalizationManager.GetLocalizedString("Warning", true), message, MessageDialogStyle.Affirmative, null);
            }
        }

        #endregion

        #region Функции для ImportThpCommand

        /// <summary>
        /// Importing thp needs a machine and the ImportThp permission; no holder has to be
        /// selected.
        /// </summary>
        private void CanExecuteImportThpCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute = mainViewModel != null && mainViewModel.Machine != null &&
                AuthorizationManager.IsGranted(EnumPermissions.ImportThp.ToString());
        }

        /// <summary>
        /// Lets the user pick one thp file, passes its path to ImportThp and shows the localized
        /// FilesLoaded text with that path; any failure shows OperationError followed by the
        /// exception message.
        /// </summary>
        private async void ImportThpExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            try
            {
                MainWindow mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
                MainViewModel mainViewModel = this.DataContext as MainViewModel;
                OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.Filter = "*.thp|*.thp";
                bool? result = openFileDialog.ShowDialog();
                if (result == true)
                {
                    mainViewModel.ImportThp(openFileDialog.FileName);
                    (System.Windows.Application.Current.MainWindow as MainWindow).SetStatusBarText(string.Format(LocalizationManager.GetLocalizedString("FilesLoaded", true), openFileDialog.FileName));
                }
            }
            catch (Exception _Error)
            {
                string message = LocalizationManager.GetLocalizedString("OperationError", true) + "\n" + _Error.Message;
                await (System.Windows.Application.Current.MainWindow as MainWindow).ShowMessageAsync(LocalizationManager.GetLocalizedString("Warning", true), message, MessageDialogStyle.Affirmative, null);
            }
        }

        #endregion

        #region Функции для ImportTspkCommand

        /// <summary>
        /// Importing packages needs only a view model: no machine, selection or permission is
        /// checked.
        /// </summary>
        private void CanExecuteImportTspkCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute = mainViewModel != null;
        }

        /// <summary>
        /// Multiselect lets the user choose several packages, and all chosen paths go to ImportTspk
        /// in one call. The status text is formatted with FileName, which holds the first chosen
        /// path.
        /// </summary>
        private async void ImportTspkExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            try
            {
                MainWindow mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
                MainViewModel mainViewModel = this.DataContext as MainViewModel;
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "TISIS Mill Machine Package files (*.tspk)|*.tspk";
                openFileDialog.Multiselect = true;
                bool? result = openFileDialog.ShowDialog();
                if (result == true)
                {
                    mainViewModel.ImportTspk(openFileDialog.FileNames);
                    (System.Windows.Application.Current.MainWindow as MainWindow).SetStatusBarText(string.Format(LocalizationManager.GetLocalizedString("FilesLoaded", true), openFileDialog.FileName));
                }
            }
            catch (Exception _Error)
            {
                string message = LocalizationManager.GetLocalizedString("OperationError", true) + "\n" + _Error.Message;
                await (System.Windows.Application.Current.MainWindow as MainWindow).ShowMessageAsync(LocalizationManager.GetLocalizedString("Warning", true), message, MessageDialogStyle.Affirmative, null);
            }
        }

        #endregion

        #region Функции для SaveCommand

        /// <summary>
        /// Saving needs no holder with errors, the Save permission and something to save: either
        /// InitialUserTspks or SupportPackages must be non-empty. For example, 0 current packages
        /// with 2 initial entries still enables Save.
        /// </summary>
        private void CanExecuteSaveCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            _E.CanExecute = mainViewModel != null && mainViewModel.ToolHoldersViewModel.ToolHolderViewModels.Any(e => e.HasErrors == true) == false && (mainViewModel.InitialUserTspks.Count > 0 || mainViewModel.ToolHoldersViewModel.SupportPackages.Count > 0) && AuthorizationManager.IsGranted(EnumPermissions.Save.ToString());
        }

        /// <summary>
        /// Calls Save and shows the localized DataSaved text. Any exception, whatever its type,
        /// leads to the generic warning dialog, and its message is not shown.
        /// </summary>
        private async void SaveExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            MainWindow mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            try
            {
                mainViewModel.Save();
                (System.Windows.Application.Current.MainWindow as MainWindow).SetStatusBarText(LocalizationManager.GetLocalizedString("DataSaved", true));
            }
            catch(Exception)
            {
                await (System.Windows.Application.Current.MainWindow as MainWindow).ShowMessageAsync
                            (LocalizationManager.GetLocalizedString("Warning", true), LocalizationManager.GetLocalizedString("OperationError", true), MessageDialogStyle.Affirmative, null);

            }
        }

        #endregion

        #region Функции для SetingsCommand

        /// <summary>
        /// Settings and help are always available, whatever the data or permissions.
        /// </summary>
        private void CanExecuteSettingsCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            _E.CanExecute = true;
        }

        /// <summary>
        /// Opens the settings window as a modal dialog owned by the application's main window, so
        /// it stays above that window and blocks input to it until closed.
        /// </summary>
        private void SettingsExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;

            SettingsWindow settingsWindow = new SettingsWindow();
            settingsWindow.Owner = System.Windows.Application.Current.MainWindow;
            bool? hier = settingsWindow.ShowDialog();
        }
        #endregion
        #region Функции для HelpCommand

        private void CanExecuteHelpCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            _E.CanExecute = true;
        }

        /// <summary>
        /// The help window's owner is the window that contains this control, found with GetWindow,
        /// while the settings window uses Application.Current.MainWindow.
        /// </summary>
        private void HelpExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            HelpWindow helpWindow = new HelpWindow();
            helpWindow.Owner = System.Windows.Window.GetWindow(this);
            helpWindow.ShowDialog();
        }
        #endregion

        #region Функции для CopyFixationPointValuesCommand
        /// <summary>
        /// The target comes from the command parameter; if the parameter is not a
        /// ToolHolderFixationPointViewModel, the as cast gives null and the command is disabled.
        /// The source is the fixation point selected in the selected holder.
        /// </summary>
        void CanExecuteCopyFixationPointValuesToCommand(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            ToolHolderFixationPointViewModel selectedFixationPoint = mainViewModel?.ToolHoldersViewModel?.SelectedToolHolderViewModel?.SelectedToolHolderFixationPointViewModel;
            ToolHolderFixationPointViewModel targetFixationPoint = _E.Parameter as ToolHolderFixationPointViewModel;
            // The copy is allowed only onto a different fixation point whose holder type the user
            // is permitted to create. Obnotec targets need CreateObnotecSupport, Customer
            // targets need CreateCustomerSupport; && binds tighter than ||, so each permission
            // pairs only with its own type.
            _E.CanExecute = mainViewModel != null && selectedFixationPoint != null && targetFixationPoint != null && selectedFixationPoint != targetFixationPoint && (AuthorizationManager.IsGranted(EnumPermissions.CreateObnotecSupport.ToString()) && targetFixationPoint.ToolHolderViewModel.ToolHolderType == EnumTspkType.Obnotec
                || AuthorizationManager.IsGranted(EnumPermissions.CreateCustomerSupport.ToString()) && targetFixationPoint.ToolHolderViewModel.ToolHolderType == EnumTspkType.Customer);
        }

        /// <summary>
        /// Reads the source and target again when the command runs and returns if either is null.
        /// Values are copied from the selected fixation point into the parameter's fixation point,
        /// so the direction is always from selection to target.
        /// </summary>
        void CopyFixationPointValuesToExecute(object _Sender, ExecutedRoutedEventArgs _E)
        {
            MainViewModel mainViewModel = this.DataContext as MainViewModel;
            ToolHolderFixationPointViewModel selectedFixationPoint = mainViewModel.ToolHoldersViewModel.SelectedToolHolderViewModel.SelectedToolHolderFixationPointViewModel;
            ToolHolderFixationPointViewModel targetFixationPoint = _E.Parameter as ToolHolderFixationPointViewModel;
            if (selectedFixationPoint is null || targetFixationPoint is null) return;
            selectedFixationPoint.CopyValuesTo(targetFixationPoint);
        }
        #endregion
    }
}
