/*
 * Opens part programs, PTO documents, raw ISO documents and subprogram files, and forwards help
 * requests. Each opening path creates a document, registers this view model on it through
 * AddModulesManager, and calls Initialize. Only when Initialize succeeds is the document added to
 * View.Document and a matching view added to Views, and then OnDocumentOpened is raised. Several
 * public entry points first check an application-option right; when the right is missing they show
 * a localized "not allowed" message box and return. Subprogram files live in the machine setting's
 * SubProgramDirectory, which is shared by creating, browsing and reading them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Obnotec.DNCLib;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.MRU;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Metro.Command;
using Obnotec.TISIS.Monitoring.Command.Spindle;
using Obnotec.TISIS.Monitoring.Command.Tool;
using Obnotec.TISIS.Monitoring.Command.Workpiece;
using Obnotec.TISIS.Pages.TerminalEditor;
using Obnotec.TISIS.Simulation.Extension;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.StatusBanner;
using Obnotec.TISIS.Threading;
using Obnotec.TISIS.ToolList;
using Obnotec.TISIS.Views;
using Obnotec.TISIS.Views.DocumentView;
using Obnotec.TISIS.Views.DocumentView.RawISOEditor;
using Obnotec.TISIS.Views.DocumentView.SubProgramEditor;
using Obnotec.TISIS.WorkingMode;
using Obnotec.TISIS.Xml;
using System.Windows.Controls;
using System.IO;
using Obnotec.TISIS.Document.DialogWindow;
using System.Linq.Expressions;
using Obnotec.TISIS.Simulation.Command;
using Obnotec.EventLogger;
using TISISMonLib = Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.MonitoringDataLogger;
using MindFusion.Licensing;
using ISI = ISIS.ISOAnalyzer;
using TISIS.UserRights.Data.Right;
namespace Obnotec.TISIS
{
    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, TISISMonLib.IMachineManager, TISISMonLib.IThreadingManager
    {
        #region Open

        /// <summary>
        /// Picks the document type from the machine type first and then from the file extension.
        /// Any non-RawISO machine type with a macro or ISO extension gets a ProgramDocument, and a
        /// PTO extension gets a PTODocument. Any other extension opens nothing and shows no
        /// message. When Initialize returns false, nothing is added to View.Document or Views.
        /// </summary>
        public void OpenProgramWithContent(string _FileName, string _Content,
            Obnotec.DNCLib.EnumMachineType _MachineType)
        {
            if (_MachineType != Obnotec.DNCLib.EnumMachineType.RawISO)
            {
                // Path.GetExtension keeps the leading dot. String.Equals compares ordinally and
                // case-sensitively, so only an exact match with the resource strings selects a
                // branch.
                string extension = System.IO.Path.GetExtension(System.IO.Path.GetFileName(_FileName));
                if (extension.Equals(Obnotec.TISIS.Properties.Resources.I18N.Strings.File_MacroExtensions) || extension.Equals(Obnotec.TISIS.Properties.Resources.I18N.Strings.File_ISOExtensions))
                {
                    var program = new Document.ProgramDocument();
                    program.AddModulesManager(this);
                    Document.ProgramDocumentBase programDocumentBase = program;
                    if (programDocumentBase.Initialize(_FileName, _Content, _MachineType))
                    {
                        // CurrentDocument is set before the view exists, and the document is added
                        // to View.Document ahead of its view in Views.
                        CurrentDocument = program;
                        View.Document.Add(program);

                        // The second constructor argument is true only when
                        // Program.ContentLoadHdrPrimtsOption is Ignored.
                        var programView =
                            new DocumentView(program, Program.ContentLoadHdrPrimtsOption ==
                                                      EnumProgramContentLoadHdrPrimtsOption.Ignored);
                        programView.AddModulesManager(this);
                        Views.Add(programView);
                        OnDocumentOpened(programView);
                    }
                }
                else
                {
                    if (extension.Equals(Document.PTODocument.PTO_FILE_EXTENSION))
                    {
                        // Unlike ProgramDocument, PTODocument receives the existing ModulesManager
                        // in its constructor and also has this view model registered on it
                        // afterwards.
                        PTODocument ptoDocument = new Document.PTODocument(this.ModulesManager);
                        ptoDocument.AddModulesManager(this);
                        Document.ProgramDocumentBase programDocumentBase = ptoDocument;
                        if (programDocumentBase.Initialize(_FileName, _Content, _MachineType))
                        {
                            CurrentDocument = ptoDocument;
                            View.Document.Add(ptoDocument);

                            var programView =
                                new DocumentView(ptoDocument, Program.ContentLoadHdrPrimtsOption ==
                                                              EnumProgramContentLoadHdrPrimtsOption.Ignored);
                            programView.AddModulesManager(this);
                            Views.Add(programView);
                            OnDocumentOpened(programView);
                        }
                    }
                }

            }
            else
            {
                var raw = new Document.RawISOEditorDocument();
                raw.AddModulesManager(this);
                Document.DocumentBase programDocumentBase = raw;
                // The machine type passed here is always RawISO. This branch never assigns
                // CurrentDocument, unlike the two program branches.
                if (programDocumentBase.Initialize(_FileName, _Content, Obnotec.DNCLib.EnumMachineType.RawISO))
                {
                    View.Document.Add(raw);
                    var rawISOEditorView = new RawISOEditorDocumentView(raw, Program.ContentLoadHdrPrimtsOption == EnumProgramContentLoadHdrPrimtsOption.Ignored);
                    rawISOEditorView.AddModulesManager(this);
                    Views.Add(rawISOEditorView);
                    OnDocumentOpened(rawISOEditorView);
                }
            }
        }

        /// <summary>
        /// Two gates run before the file dialog appears. A missing File_Open option shows a message
        /// box, while a missing Program_OpenProgramForTransfer right returns silently.
        /// </summary>
        public void ShowOpenProgramDialog()
        {
            if (!UserRightsManager.Instance.HasRightForApplicationOption(Right.EnumApplicationOption.File_Open))
            {
                this.ModulesManager.DialogModulesManager.ShowMessageBox(this.CurrentWorkingModel,
                   this.Application.DialogMessageTitle,
                   LocalizationManager.Instance.GetLocalizedString("CommonTerm_FunctionalityNotAllowed"),
                   $"{LocalizationManager.Instance.GetLocalizedString("UserRight_RightNeeded")}:{LocalizationManager.Instance.GetLocalizedString("UserRights_File")}/{ LocalizationManager.Instance.GetLocalizedString("UserRight_OpenFiles")}",
                   string.Empty, EnumMessageBoxButton.OK);
                return;
            }

            if (!UserRightsManager.Instance.IsUserAllowed(UserRightsEnum.Program_OpenProgramForTransfer))
            {
                return;
            }

            var openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = OpenPartFileDialogFilter;
            var result = openFileDialog.ShowDialog();

            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as a cancelled dialog.
            if (result == true)
            {
                OpenProgram(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// The filter string is rebuilt on every read. It embeds the CAM project and PTO extension
        /// constants, so changing those constants changes what the dialog lists.
        /// </summary>
        public string OpenPartFileDialogFilter => StringExtensions.Concat(@"Part Program Files(*.", $@"*.h***;*.m***;*.mac***
                                                   {CAM.Project.CAMProjectManager.PROJECT_FILE_EXTENSION}***
                                                   {Document.PTODocument.PTO_FILE_EXTENSION}|");
        #endregion

        #region Duplicate

        public void DuplicateSubProgram(string _Filename)
        {
            CreateSubProgramForm dialog = new CreateSubProgramForm(_Filename);
        }

        /// <summary>
        /// Returns null when the File_Create option is missing; otherwise it returns whatever name
        /// CreateSubProgramForm.CreateNewSubProgram produced in SubProgramDirectory. With
        /// _OpenInNewWindow true, no editor is opened here and the name is only returned.
        /// </summary>
        public string CreateNewSubProgram(bool _OpenInNewWindow = false)
        {
            if (!UserRightsManager.Instance.HasRightForApplicationOption(Right.EnumApplicationOption.File_Create))
            {
                this.ModulesManager.DialogModulesManager.ShowMessageBox(this.CurrentWorkingModel,
                   this.Application.DialogMessageTitle,
                   LocalizationManager.Instance.GetLocalizedString("CommonTerm_FunctionalityNotAllowed"),
                   $"{LocalizationManager.Instance.GetLocalizedString("UserRight_RightNeeded")}:{LocalizationManager.Instance.GetLocalizedString("UserRights_File")}/{LocalizationManager.Instance.GetLocalizedString("UserRight_CreateFiles")}",
                   string.Empty, EnumMessageBoxButton.OK);
                return null;
            }
            string filename = CreateSubProgramForm.CreateNewSubProgram(this.Setting.MachineSetting.SubProgramDirectory);
            if (!_OpenInNewWindow)
            {
                // An empty or null name from the form means no file was created, so no editor is
                // opened. The name is still returned as is.
                if (!string.IsNullOrEmpty(filename))
                {
                    // Passes false so the new subprogram is not added to the most-recently-used
                    // list. The returned document is not used.
                    DocumentBase document = OpenSubProgramEditor(filename, false);
                }
            }
            return filename;
        }

        #endregion

        #region Subprogram

        public void OpenExistingSubProgram()
        {
            if (!UserRightsManager.Instance.HasRightForApplicationOption(Right.EnumApplicationOption.File_Open))
            {
                this.ModulesManager.DialogModulesManager.ShowMessageBox(this.CurrentWorkingModel,
                   this.Application.DialogMessageTitle,
                   LocalizationManager.Instance.GetLocalizedString("CommonTerm_FunctionalityNotAllowed"),
                   $"{LocalizationManager.Instance.GetLocalizedString("UserRight_RightNeeded")}:{LocalizationManager.Instance.GetLocalizedString("UserRights_File")}/{ LocalizationManager.Instance.GetLocalizedString("UserRight_OpenFiles")}",
                   string.Empty, EnumMessageBoxButton.OK);
                return;
            }
            var directory = this.Setting.MachineSetting.SubProgramDirectory;
            // Creates the subprogram folder when it is missing, so the dialog's InitialDirectory
            // points at an existing folder.
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            var openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.InitialDirectory = directory;
            openFileDialog.DefaultExt = StringExtensions.I18N;
            openFileDialog.Filter = SubProgramEditorDocument.EXTENSION_FILTER_MACRO;
            var result = openFileDialog.ShowDialog();

            if (result == true)
            {
                string filename = openFileDialog.FileName;
                // Opens the chosen file in the subprogram editor without adding it to the MRU
                // list.
                OpenSubProgramDocument(filename);
            }
        }

        /// <summary>
        /// Fixes the MRU flag to false for files picked in the subprogram dialog.
        /// </summary>
        private DocumentBase OpenSubProgramDocument(string _FileName)
        {
            return OpenSubProgramEditor(_FileName, false);
        }

        /// <summary>
        /// Collection of subprogram (key is program number and value is collection of pair of tools and subprogram name).
        /// </summary>
        public Dictionary<int, List<Tuple<int, string>>> SubPrograms
        {
            get
            {
                return messageLists;
            }
            set
            {
                // Replacing the whole dictionary raises the change notification. Adding or
                // removing entries inside the current dictionary raises none.
                messageLists = value;
                OnPropertyChanged(nameof(SubPrograms));
            }
        }

        public void InitializeSubPrograms()
        {
            // Assigns through the setter so bound views are notified of the freshly read directory
            // contents.
            SubPrograms = SubProgramReader.Read(this.Setting.MachineSetting.SubProgramDirectory);
        }

        /// <summary>
        /// When a subprogram view for the same file is already open, it re-raises OnDocumentOpened
        /// for that view and returns null instead of opening a second copy. Otherwise it returns
        /// the new document whether or not Initialize succeeded, and it registers the document and
        /// its view only on success.
        /// </summary>
        protected DocumentBase OpenSubProgramEditor(string _FileName, bool _AddToMRU)
        {
            foreach (SubProgramEditorDocumentView subProgramView in Views.OfType<SubProgramEditorDocumentView>())
            {
                // The file names are compared with ==, an exact ordinal match. A path differing
                // only in casing or form opens a second view.
                if (subProgramView.Program.FileName == _FileName)
                {
                    OnDocumentOpened(subProgramView);
                    return null;
                }
            }

            SubProgramEditorDocument document = new SubProgramEditorDocument();
            document.AddModulesManager(this);
            // Subprograms are always initialized with the ISO machine type, and the MRU flag is
            // passed through from the caller.
            if (document.Initialize(_FileName, DNCLib.EnumMachineType.ISO, _AddToMRU))
            {
                View.Document.Add(document);
                
                // The second constructor argument is fixed to true here, whereas program views
                // derive it from ContentLoadHdrPrimtsOption.
                SubProgramEditorDocumentView subProgramView =
                    new SubProgramEditorDocumentView(document, true);

                subProgramView.AddModulesManager(this);
                Views.Add(subProgramView);
                OnDocumentOpened(subProgramView);
            }

            return document;
        }


        #endregion

        #region Help

        /// <summary>
        /// Request to show full help of TISIS.
        /// </summary>
        public event EventHandler<HelpRequestEventArgs> RequestFullHelp
        {
            // The accessors store subscribers in the helpRequestHandler delegate field, which
            // ShowFullHelp invokes.
            add { helpRequestHandler += value; }
            remove { helpRequestHandler -= value; }
        }

        /// <summary>
        /// A missing Help_HelpTopics option shows a message box and raises no event. Otherwise the
        /// topic, which may be null by default, and the help type go to every subscriber of
        /// RequestFullHelp.
        /// </summary>
        public void ShowFullHelp(EnumHelpType _Type, string _HelpTopic = null)
        {
            if (!UserRightsManager.Instance.HasRightForApplicationOption(Right.EnumApplicationOption.Help_HelpTopics))
            {
                this.ModulesManager.DialogModulesManager.ShowMessageBox(this.CurrentWorkingModel,
                   this.Application.DialogMessageTitle,
                   LocalizationManager.Instance.GetLocalizedString("CommonTerm_FunctionalityNotAllowed"),
                   $"{LocalizationManager.Instance.GetLocalizedString("UserRight_RightNeeded")}:{LocalizationManager.Instance.GetLocalizedString("UserRight_HelpTopics")}",
                   string.Empty, EnumMessageBoxButton.OK);
                return;
            }
            // The null-conditional invoke makes the call a no-op when nothing has subscribed.
            helpRequestHandler?.Invoke(this, new HelpRequestEventArgs(_HelpTopic, _Type));
        }

        #endregion



    }
}
