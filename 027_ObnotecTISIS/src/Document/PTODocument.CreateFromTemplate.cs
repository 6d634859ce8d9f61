/*
 * Creates a part document from a template, checks the order of its programs, saves it as a
 * template, and opens the transfer window. CreateFromTemplate builds an empty part file, wraps its
 * programs in view models in _ProgramsViewModel, and hands the file to the editors and views.
 * AnalyzeSuccession reads those view models under analysisLock, so only one analysis runs at a
 * time. It may run on a worker thread, with UI work sent through a Dispatcher.
 * SavePTOFileAsTemplate and ShowTransferDialog act on the already loaded PartFile and
 * DocumentManager.
 */
using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

using ISOTextEditor;

using Singletons;

using Obnotec.DNCLib;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.EditorTools;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.IndexExtract;
using Obnotec.TISIS.Repository;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Controls.Transfer;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument : ProgramDocumentBase
    {
        #region methods

        /// <summary>
        /// Returns false when the template description is not a valid file name, or when
        /// ShowTransferDialogIfNeeded declines. Otherwise the new file is pushed into the views and
        /// editors, and the method returns true.
        /// </summary>
        public override bool CreateFromTemplate(PartTemplate _Template)
        {
            string lPtoFilePath = "";
            // Name validation happens before anything else, so an invalid description fails
            // without creating a part file or touching any view model.
            if (ProgramNumberHelper.ValidFileName(_Template.Description))
            {
                lPtoFilePath = ProgramNumberHelper.ReplaceIllegalCharacters(_Template.Description);
            }
            else
            {
                return false;
            }
            // Removes every occurrence of a resource string from the cleaned name before the
            // extension for the template language is added.
            lPtoFilePath = lPtoFilePath.Replace(StringResources.ReadInternedString(38467), "");
            lPtoFilePath = ProgramNumberHelper.BuildFileName(lPtoFilePath, LanguageHelper.GetFileExtension(_Template.Language), false, false);
            Obnotec.DNCLib.Part.Data.PartFile lPtoFile = PartFileHelper.CreateEmpty(DocumentManager.GetCurrentMachine(), lPtoFilePath);
            AssignCorrectorSlots(lPtoFile);
            PartFileHelper.ChangeAllLanguages(lPtoFile.PartInfos, (EnumLanguage)_Template.Language);
            global::TISIS.UserRights.Data.Users.User lUser;
            // Appends one ProgramViewModel per program of the new file to the shared
            // _ProgramsViewModel collection.
            foreach (Obnotec.DNCLib.Part.Data.Program lProgram1 in lPtoFile.Programs)
            {
                ObservableCollection<ProgramViewModel> lPrograms = _ProgramsViewModel;
                ProgramViewModel lProgram2 = new ProgramViewModel();
                lProgram2.Program = lProgram1;
                lPrograms.Add(lProgram2);
            }
            // Picks the first program flagged Main, falls back to the first program, and ends up
            // null when the file has no programs.
            SelectedProgram = _ProgramsViewModel.FirstOrDefault<ProgramViewModel>(pvm => pvm.IsoProgram.Main) ?? _ProgramsViewModel.FirstOrDefault<ProgramViewModel>();
            foreach (Obnotec.DNCLib.Part.Data.Program lProgram in lPtoFile.Programs)
                this.ApplyProgramChannels(lProgram);
            // Macros are adjusted only when the template's value differs from the new file's, as
            // judged by that type's != operator.
            if (_Template.Macros != lPtoFile.PartInfos.Macros)
                PartFileHelper.AjusterMacros(lPtoFile);
            // Returning false here skips all later steps: timestamps, author, views, file name and
            // template history.
            if (!this.ShowTransferDialogIfNeeded(lPtoFile, _Template.ReposPiece))
                return false;
            PartInfos lPartInfos = lPtoFile.PartInfos;
            DateTime local = clsglobal.DateTimeNow;
            // The part time is stored as Unix time cast to uint.
            PartInfosHelper.SetPartFileTime(lPartInfos, (uint)clsglobal.ConvertToUnixTime(ref local));
            PartInfosHelper.SetMachineType(lPtoFile.Header, DocumentManager.GetMachineType());
            // The author is the current user's name when the user is found, otherwise the default
            // user name.
            lUser = global::TISIS.UserRights.UserManager.GetUser(global::TISIS.UserRights.UserManager.CurrentUserName);
            if (lUser != null)
                PartInfosHelper.SetAuthor(lPtoFile.Header, lUser.Name);
            else
                PartInfosHelper.SetAuthor(lPtoFile.Header, global::TISIS.UserRights.UserManager.DefaultUserName);
            // The editor receives the part file before the correctors are applied, and both steps
            // are skipped when there are no correctors.
            if (this.Correctors.Count > 0)
            {
                this.DockablePanel_ProgramEditor.SetPartFile(lPtoFile);
                PartFileHelper.ApplyCorrectors(lPtoFile, this.Correctors);
            }
            PartFileHelper.UpdateProgramLinks(lPtoFile);
            foreach (PartVariableValue variableValue in (ObservableCollection<PartVariableValue>)lPtoFile.PartVariableValues)
                PartVariableHelperSgs.PartVariableValueAggregationChanged(variableValue, false);
            this.DockablePanel_ProgramEditor.RefreshMachineToolType();
            PartFileHelper.RefreshParameters(lPtoFile, PageViewModel.Current);
            this.SetProgramFileToViews(lPtoFile);
            // Leaves the document with an empty file name after it is loaded into the views.
            this.FileName = string.Empty;
            this.SetScheduleProperties();
            // The template is recorded in the templates history only on success.
            this.DocumentManager.TemplatesHistory.Register(_Template, false);
            this.PictureMachineToolSchedulesAjustment();
            this.DockablePanel_ProgramEditor.GoToFirstLine();
            this.DockablePanel_ProgramEditor.Focus();
            this.SelectedOperation = IndexExtractHelper.GetSelectedOperation();
            this.ProgramEditor.BringIntoView(this.SelectionStart, null);
            return true;
        }

        /// <summary>
        /// Runs AnalyzeSuccession on a Task.Factory.StartNew task. The dispatcher is passed on so
        /// that ApplyAnalyzedPositions can still run on its thread.
        /// </summary>
        public Task<List<ProgramingErrorBase>> AnalyzeSuccessionAsync(Dispatcher _Dispatcher)
        {
            return Task.Factory.StartNew(() => this.AnalyzeSuccession(_Dispatcher));
        }

        /// <summary>
        /// Returns an empty list when any editor of any program has errors. Otherwise it returns
        /// the checker's macro errors, then its tool errors, then its succession errors.
        /// </summary>
        public List<ProgramingErrorBase> AnalyzeSuccession(Dispatcher _Dispatcher = null)
        {
            List<ProgramingErrorBase> programingErrorBaseList = new List<ProgramingErrorBase>();
            object analysisLock2 = this.analysisLock;
            bool lock_taken2 = false;
            try
            {
                // A caller on a dispatcher thread (the UI thread) keeps that dispatcher running
                // while it waits: an analysis holding the lock on a worker thread invokes on it,
                // and both threads would otherwise wait on each other.
                Dispatcher lCallerDispatcher = Dispatcher.FromThread(System.Threading.Thread.CurrentThread);
                // The lock is tried in 50 ms slices. For example, on a thread with no dispatcher
                // lCallerDispatcher is null, the loop is skipped, and the blocking Enter below
                // waits with nothing pumped.
                while (lCallerDispatcher != null && !lock_taken2)
                {
                    System.Threading.Monitor.TryEnter(analysisLock2, 50, ref lock_taken2);
                    if (!lock_taken2)
                        lCallerDispatcher.Invoke(DispatcherPriority.Background, () => { });
                }
                if (!lock_taken2)
                    System.Threading.Monitor.Enter(analysisLock2, ref lock_taken2);
                // An early return inside the try still releases the lock in the finally block.
                foreach (ProgramViewModel programViewModel in _ProgramsViewModel)
                {
                    if (programViewModel.Editors.Any<ProgramEditor>(pe => pe.HasErrors))
                        return new List<ProgramingErrorBase>();
                }
                // Succession error generation is switched on only while the checker runs, and
                // switched off again at the end of the try block.
                this.SetSuccessionErrorGenerationEnabled(true);
                this.ProgramEditor.ClearSuccessionMarkers();
                ProgramSuccessionChecker lChecker = new ProgramSuccessionChecker(this);
                lChecker.AnalyzeProgramSuccession(_Dispatcher);
                this.StatusNotifier.Notify(StringResources.ReadInternedString(45041));
                this.ProgramEditor.SetSuccessionMarkersVisible(true);
                this.ProgramEditor.Refresh();
                // With a dispatcher, the positions are applied synchronously on that dispatcher's
                // thread. Without one, they are applied on the calling thread.
                System.Action lAction = () => this.ApplyAnalyzedPositions(lChecker);
                if (_Dispatcher != null)
                    _Dispatcher.Invoke(DispatcherPriority.Normal, lAction);
                else
                    lAction();
                programingErrorBaseList.AddRange(lChecker.MacroErrors);
                programingErrorBaseList.AddRange(lChecker.ToolErrors);
                programingErrorBaseList.AddRange(lChecker.SuccessionErrors);
                this.SetSuccessionErrorGenerationEnabled(false);
            }
            finally
            {
                if (lock_taken2)
                    System.Threading.Monitor.Exit(analysisLock2);
            }
            return programingErrorBaseList;
        }

        /// <summary>
        /// The file name is used directly only when it is non-empty, ends with PTO_FILE_EXTENSION
        /// (compared in lower case, so ".PTO" matches ".pto"), and passes ValidFileName. In every
        /// other case a save dialog is shown.
        /// </summary>
        public bool SavePTOFileAsTemplate(bool _ChangeUUID = false, string _FileName = null)
        {
            bool lResult = false;
            // Pending editor changes are committed before either save path writes the file.
            this.SavePartFileEditorChanges();
            if (string.IsNullOrEmpty(_FileName) || ((Path.GetExtension(_FileName).ToLower() != PTO_FILE_EXTENSION.ToLower()) || !ProgramNumberHelper.ValidFileName(_FileName)))
            {
                SaveFileDialog lSaveFileDialog = new SaveFileDialog();
                lSaveFileDialog.InitialDirectory = TISIS.Controls.DialogHelper.GetInitialDirectoryTemplates(this);
                SaveFileDialog lNewSFD = lSaveFileDialog;
                if (!string.IsNullOrEmpty(_FileName))
                {
                    lNewSFD.FileName = Path.GetFileName(_FileName);
                    lNewSFD.DefaultExt = Path.GetExtension(_FileName);
                }
                // ShowDialog returns a nullable bool. Only an explicit true saves; cancel or null
                // leaves lResult false.
                bool? nullable = lNewSFD.ShowDialog();
                bool lBool = true;
                if (nullable.GetValueOrDefault() == lBool & nullable.HasValue)
                {
                    // The UUID is changed only on the dialog path, and only when requested.
                    if (_ChangeUUID)
                        PartFileHelper.ChangeUUID(this.DocumentManager.Repository, this.PartFile);
                    PartInfos partInfos_1 = this.PartFile.PartInfos;
                    int num = PartInfosHelper.GetIncTemplatesSave(partInfos_1);
                    // The templates-save counter is incremented before writing, so the saved file
                    // carries the new count.
                    PartInfosHelper.SetIncTemplatesSaveValues(partInfos_1, num + 1);
                    lResult = this.SaveToPath(lNewSFD.FileName, false);
                }
            }
            else
            {
                PartInfos partInfos = this.PartFile.PartInfos;
                int num = PartInfosHelper.GetIncTemplatesSave(partInfos);
                PartInfosHelper.SetIncTemplatesSaveValues(partInfos, num + 1);
                // This path saves to the document's own FileName, not to _FileName.
                lResult = this.SaveToPath(this.FileName, false);
            }
            // The description footer is refreshed whether or not the save succeeded.
            this.RefreshDescriptionFooter();
            return lResult;
        }

        public override void ShowTransferDialog()
        {
            // A modified document is not transferred. The user gets a localized warning and the
            // window is not opened.
            if (this.IsDocumentModified)
            {
                MessageBox.Show(LocalizationHelper.GetText(StringResources.ReadInternedString(44322), false), "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (this.CanShowTransferDialog)
            {
                // The window is modal and owned by the application's main window.
                TransferProgramWindow lTransferWindow = new TransferProgramWindow(this.DocumentManager, this);
                lTransferWindow.Owner = Application.Current.MainWindow;
                lTransferWindow.ShowDialog();
            }
        }

        #endregion methods
    }
}
