/*
 * Wraps a CAM project (a part file plus a list of numbered operations) as an editable program
 * document. Opening or creating loads the project into the head field. Each operation's sections
 * become read-only or coloured text zones in the channel editors whenever an editor raises
 * RequestingClosing. Before every save through SaveInternal, CloseCAMProject turns the zones back
 * into operations, storing line numbers with the editor's line shift taken off. Property-change
 * handlers keep exactly one RequestingClosing subscription on each editor of the current main
 * program view model.
 */
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Document.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.Win32;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.TISIS.CommandManager;
using ISOTextEditor.ViewModel;
using Obnotec.TISIS.CAM.Bridge.License;
using Obnotec.TISIS.Controls.Transfer;
using Obnotec.TISIS.ExtendedOptions;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Services;

namespace Obnotec.TISIS.Document
{
    public partial class CAMProjectDocument : ProgramDocumentBase
    {
        /// <summary>
        /// The CAM project this document wraps; FileInternal, FileNameInternal, SaveCopy and
        /// Dispose all read it, so while it is null the document has no file and no file name.
        /// </summary>
        private CAMProject head;
        /// <summary>
        /// Editors that currently carry this document's RequestingClosing handler, kept so the
        /// handler can be detached before the list is rebuilt.
        /// </summary>
        private IList<ProgramEditor> m_ProgramEditors;
        /// <summary>
        /// The main program view model whose PropertyChanged this document is subscribed to,
        /// tracked separately so the old one can be unsubscribed when MainProgramViewModel changes.
        /// </summary>
        private ProgramViewModel m_MainProgramViewModel;

        public CAMProjectDocument() : base()
        {
            m_ProgramEditors = new List<ProgramEditor>();

            // The document listens to its own "Editors" notifications, raised for example by the
            // Project setter, to re-hook the main view model and its editors.
            this.PropertyChanged += CAMProjectDocument_PropertyChanged;
        }

        void CAMProjectDocument_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only "Editors" matters here; the old view model is unsubscribed before the new one
            // is taken, so a view model that stays the same never ends up with two handlers.
            if (e.PropertyName.Equals("Editors"))
            {
                if (m_MainProgramViewModel != null)
                {
                    m_MainProgramViewModel.PropertyChanged -= M_MainProgramViewModel_PropertyChanged;
                }

                m_MainProgramViewModel = this.MainProgramViewModel;

                if (m_MainProgramViewModel != null)
                {
                    m_MainProgramViewModel.PropertyChanged += M_MainProgramViewModel_PropertyChanged;

                    // Editor subscriptions are refreshed only when a main view model exists; with
                    // none, the editors tracked earlier keep their handlers.
                    UpdateEditorsUserClosingHandler();
                }
            }
        }

        void M_MainProgramViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change of the view model's "Editor" can change RelatedEditors, so the editor
            // subscriptions are rebuilt.
            if (e.PropertyName.Equals("Editor"))
            {
                UpdateEditorsUserClosingHandler();
            }
        }

        /// <summary>
        /// Detaches the handler from every tracked editor, then attaches it to each current related
        /// editor, so an editor in both lists still gets a single subscription. When RelatedEditors
        /// is null nothing is touched and the old subscriptions stay.
        /// </summary>
        private void UpdateEditorsUserClosingHandler()
        {
            if (this.MainProgramViewModel != null)
            {
                if (this.MainProgramViewModel.RelatedEditors != null)
                {
                    foreach (ProgramEditor _ProgramEditor in m_ProgramEditors)
                    {
                        _ProgramEditor.PropertyChanged -= _ProgramEditor_RequestingClosing;
                    }

                    m_ProgramEditors.Clear();

                    foreach (ProgramEditor _ProgramEditor in this.MainProgramViewModel.RelatedEditors)
                    {
                        _ProgramEditor.PropertyChanged += _ProgramEditor_RequestingClosing;

                        m_ProgramEditors.Add(_ProgramEditor);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribed to every PropertyChanged of an editor, so it filters for the
        /// RequestingClosing property and acts only when that flag is true, rebuilding the editor's
        /// text zones from the project's operations.
        /// </summary>
        void _ProgramEditor_RequestingClosing(object sender, PropertyChangedEventArgs e)
        {
            ProgramEditor _ProgramEditor = sender as ProgramEditor;

            if (_ProgramEditor != null)
            {
                if (e.PropertyName.Equals("RequestingClosing") && _ProgramEditor.RequestingClosing)
                {
                    CAMCloseOperation(_ProgramEditor);
                }
            }
        }

        /// <summary>
        /// Builds a new untitled document from a template and returns false when the template
        /// yields no part file or when applying string tags fails. Content refresh starts on a
        /// background task that is not awaited.
        /// </summary>
        public override bool CreateFromTemplate(PartTemplate _Template)
        {
            head = CAMProjectManager.GetInstance().Create();

            MastercamSwissLicensesInfo _LicenseInfos = (this.MainViewModel != null) ? this.MainViewModel.LicenseInfos : null;
            if (_LicenseInfos != null)
            {
                // The license is set on the freshly created project; a CAM-project template
                // replaces that project below with the one it opens.
                head.Program.MachiningLicense = _LicenseInfos.CurrentSelection;
            }

            PartFile _PartFile = null;

            if (_Template.IsCAMProject)
            {
                if (TypeCheck.File.Exists(_Template.FileName))
                {
                    head = CAMProjectManager.GetInstance().Open(_Template.FileName);

                    // Clearing the name keeps the template file from being overwritten:
                    // SaveInternal sees an empty name and asks for a new path.
                    head.FileName = "";
                    // A CAM-project template whose file does not exist leaves _PartFile null, so
                    // the method returns false below.
                    _PartFile = head.PartFile;
                }
            }
            else
            {
                // A plain-program template whose file is missing still yields a document: the
                // parser gets this empty content.
                string _Content = "";

                if (TypeCheck.File.Exists(_Template.FileName))
                {
                    _Content = System.IO.File.ReadAllText(_Template.FileName);

                    _Content = _Content.Replace(Properties.Resources.STR_DEST_LINE_DELIMITER, "");
                    // Line endings are rewritten to the delimiter the template asks for, LF or the
                    // other one, after the delimiter resource text has been stripped out.
                    _Content = TypeCheck.String.ReplaceLineDelimiters(_Content, TypeCheck.String.GetLineDelimiter(_Template.UseLFDelimiter), false, true);
                }

                // The parser is chosen by the template's machine type, and the one parsed program
                // becomes both the only program of the part file and the main program view model.
                DNCParserBase _Parser = DNCParserFactory.Create(_Template.MachineType);

                _PartFile = new PartFile();

                Program _Program = _Parser.Parse(_PartFile, _Content);

                _PartFile.Programs.Add(_Program);

                ProgramViewModel _ProgramViewModel = new ProgramViewModel();

                _ProgramViewModel.Program = _Program;

                this.ProgramViewModels.Add(_ProgramViewModel);
                this.MainProgramViewModel = _ProgramViewModel;
            }

            if (_PartFile == null)
            {
                return false;
            }

            // Template comments are appended to the part infos before string tags are applied, so
            // the tags also see them.
            _PartFile.PartInfos.Append(_Template.Comments);

            if (!PartInfoUtilities.ApplyStringTags(this, _PartFile, _Template.MachineType))
            {
                return false;
            }

            PartInfos infos = _PartFile.PartInfos;
            DateTime now = DateTime.Now;
            infos.ModificationDate = now.ToLong();

            // Only machines supporting a document version beyond CAMProjectSupportMasterBP get the
            // part file registered with the editors, upgraded for the machine and saved.
            if (this.Machine.MaxDocumentVersionSupported > DocumentVersion.CAMProjectSupportMasterBP)
            {
                this.Editors.AddFile(_PartFile);
                _PartFile.Upgrade(this.Machine);
                _PartFile.Save();
            }

            this.Editors.CheckFileTypes();

            // A new command manager gives the new document its own modification state; IsModified
            // and ForceModified both go through it.
            _PartFile.CommandManager = new Obnotec.TISIS.CommandManager.CommandManager();
            // Setting File and FileName writes into head through FileInternal and
            // FileNameInternal; the empty name marks the document as never saved.
            this.File = _PartFile;
            this.FileName = "";

            this.ProcessEditorUpdating();

            this.MainViewModel.MRU.Add(_Template, false);

            this.UpdateTitle();
            this.Editors.Refresh();
            this.Editors.SelectFirst();

            this.UpdateQueue = new JobQueue();

            // UpdateContent runs on a thread-pool task that is not awaited, so the method returns
            // before it finishes; the JobQueue is created first.
            Task t = Task.Factory.StartNew(() => UpdateContent());

            return true;
        }

        public override bool Save()
        {
            // Passes the current name; SaveInternal still shows a dialog when the name is empty or
            // the file is no longer on disk.
            return this.SaveInternal(this.FileName);
        }

        public override bool SaveAs()
        {
            string _OldFileName = this.FileName;

            // With no name given, SaveInternal always shows the save dialog; when it is cancelled
            // the earlier file name is put back.
            bool _Result = this.SaveInternal();

            if (!_Result)
            {
                this.FileName = _OldFileName;
            }

            return _Result;
        }

        public override void ForceModified()
        {
            // Marks the document changed by stamping the command manager's last-modified time with
            // the current UTC time.
            this.File.CommandManager.LastModified = DateTime.UtcNow;
        }

        public override bool IsModified
        {
            get
            {
                return this.File.CommandManager.IsModified;
            }
        }

        /// <summary>
        /// Loads a project file into head and builds one program view model per program; the first
        /// becomes the main one. Errors inside the try, among them incompatible articles, are shown
        /// in a message box and return false, and the file name and MRU are left alone.
        /// </summary>
        public override bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening = false)
        {
            head = CAMProjectManager.GetInstance().Open(_FileName);

            // The project's own machine type is read before anything below runs and written back
            // at the end, so the document keeps it rather than the _MachineType argument, which
            // only reaches ApplyStringTags.
            EnumMachineType _ProjectMachineType = head.PartFile.PartInfos.MachineType;
            PartFile _PartFile = head.PartFile;

            // this.File already reads the newly opened project through FileInternal, so these are
            // the programs of _PartFile.
            foreach (Program _Program in this.File.Programs)
            {
                ProgramViewModel _ProgramViewModel = new ProgramViewModel();

                _ProgramViewModel.Program = _Program;

                this.ProgramViewModels.Add(_ProgramViewModel);
            }

            this.MainProgramViewModel = this.ProgramViewModels[0];

            try
            {
                if (!PartInfoUtilities.ApplyStringTags(this, _PartFile, _MachineType))
                {
                    return false;
                }

                // Each channel is normalized on its own; a channel whose normalization throws
                // keeps its content, and the count it reports is not used.
                if (_NormalizeAfterOpening)
                {
                    foreach (ProgramChannel _Channel in this.MainProgramViewModel.Program.Channels)
                    {
                        try
                        {
                            int _Count = 0;
                            _Channel.Content = ISONormalizer.Normalize(_Channel.Content, ref _Count);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // On newer machines the file is upgraded and saved, then the editors are updated
                // and the file is selected; older machines skip all of this.
                if (this.Machine.MaxDocumentVersionSupported > DocumentVersion.CAMProjectSupportMasterBP)
                {
                    this.Editors.AddFile(_PartFile);
                    _PartFile.Upgrade(this.Machine);
                    _PartFile.Save();
                    this.Editors.UpdateFile(_PartFile);
                    this.Editors.CheckFileTypes();
                    this.Editors.SelectFile(_PartFile);
                }

                _PartFile.CommandManager = new Obnotec.TISIS.CommandManager.CommandManager();
                this.File = _PartFile;
                this.ProcessEditorUpdating();
            }
            catch (IncompatibleArticlesException _Exc)
            {
                // The message gives the expected and found article counts in brackets, for example
                // "(3, 2)", between two resource texts.
                string _Message = string.Format("{0} ({1}, {2}). {3}",
                    Properties.Resources.STR_INCOMPATIBLE_ARTICLES,
                    _Exc.ExpectedArticles.Count,
                    _Exc.FoundArticles.Count,
                    Properties.Resources.STR_INCOMPATIBLE_ARTICLES_HINT);

                MessageBox.Show(_Message, Properties.Resources.STR_ERROR, MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.STR_OPEN_FILE_ERROR, Properties.Resources.STR_ERROR, MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }

            this.FileName = _FileName;
            this.File.PartInfos.MachineType = _ProjectMachineType;

            if (_AddToMRU)
            {
                this.MainViewModel.MRU.Add(_FileName);
            }

            this.UpdateTitle();
            this.Editors.Refresh();

            this.UpdateQueue = new JobQueue();

            // As in CreateFromTemplate, content refresh runs in the background and is not awaited.
            Task t = Task.Factory.StartNew(() => UpdateContent());

            return true;
        }

        public override bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType)
        {
            // Opening from content is not supported for CAM projects: it always returns false
            // without reading its arguments.
            return false;
        }

        /// <summary>
        /// Saves the document for comparison without rebuilding operations from the zones and
        /// without resetting the backup, unlike SaveInternal. It returns true once a save was
        /// started, and when _FileName names an existing file, the document's current FileName is
        /// the one written.
        /// </summary>
        public override bool SaveForCompare(string _FileName)
        {
            bool _Result = false;

            this.SelectFileOperation();

            if (TypeCheck.String.IsNullOrEmpty(_FileName) || !TypeCheck.File.Exists(_FileName))
            {
                SaveFileDialog _SaveFileDialog = new SaveFileDialog();

                // Only the CAM project filter is offered here, whatever the document's current
                // name.
                _SaveFileDialog.Filter = FirstSaveFileDialogFilter;

                if (!TypeCheck.String.IsNullOrEmpty(this.FileName))
                {
                    // The suggested name keeps only the file name, without its folder, and swaps
                    // the extension, so "C:\jobs\part.wip" suggests "part" plus the project
                    // extension.
                    _SaveFileDialog.FileName = Path.ChangeExtension(Path.GetFileNameWithoutExtension(this.FileName), CAMProjectManager.PROJECT_FILE_EXTENSION);
                }

                if (_SaveFileDialog.ShowDialog() == true)
                {
                    this.SaveFile(_SaveFileDialog.FileName);

                    _Result = true;
                }
            }
            else
            {
                this.SaveFile(this.FileName);

                _Result = true;
            }

            // SelectMainViewModel closes the SelectFileOperation bracket and runs whether or not
            // the dialog was confirmed.
            this.SelectMainViewModel();

            return _Result;
        }

        public override void SaveCopy(string _FileName)
        {
            // Writes head as it stands; unlike SaveInternal, the operations are not rebuilt from
            // the editors' zones first.
            CAMProjectManager.GetInstance().SaveCopy(head, _FileName);
        }

        public override void SaveCopy(Stream _Stream)
        {
            CAMProjectManager.GetInstance().SaveCopy(head, _Stream);
        }

        /// <summary>
        /// Renumbers the text zone groups of all related editors into a dense run from zero,
        /// keeping their order and keeping groups that shared a number together. Numbers 3, 3, 7
        /// and 12 become 0, 0, 1 and 2.
        /// </summary>
        public void RenumberCAMReadOnlyZones()
        {
            IEnumerable<TextZoneGroup> _TextZoneGroups = this.MainProgramViewModel.RelatedEditors.SelectMany(p => p.TextZoneGroups);

            IOrderedEnumerable<IGrouping<int, TextZoneGroup>> _CAMOperations =
                _TextZoneGroups.GroupBy((t) => t.Number).OrderBy(g => g.Key);

            int _StartIndex = 0;

            foreach (var _CAMOperation in _CAMOperations)
            {
                foreach (var _CAMOperationItem in _CAMOperation)
                {
                    _CAMOperationItem.Number = _StartIndex;
                }

                _StartIndex += 1;
            }
        }

        /// <summary>
        /// Rebuilds the editor's text zone groups from the project's operations for the editor's
        /// current channel, mapping each operation status to the matching zone status. Changes are
        /// made while the channel's command manager is held suspended.
        /// </summary>
        private void CAMCloseOperation(ProgramEditor p_Editor)
        {
            // Must run before the GetColumnFromOffset calls below, which read the editor boundaries
            // it calculates; without it a reopened project reads no shift at all.
            this.CalculateProgramEditorBoundaries();

            using (TemporarySuspendHelper _SuspendHelper = new TemporarySuspendHelper(p_Editor.CurrentChannel.CommandManager))
            {
                p_Editor.TextZoneGroups.Clear();

                // ToList takes a snapshot of the matching operations before any zone is built.
                foreach (CAMProjectOperation _Operation in head.Program.Operations.Where(o => o.Channel == p_Editor.CurrentChannel.Number).ToList())
                {
                    TextZoneGroup _Dest = new TextZoneGroup();

                    _Dest.Number = _Operation.Number;

                    _Dest.CommandManager = p_Editor?.CurrentChannel?.CommandManager;

                    switch (_Operation.Status)
                    {
                        case EnumOperationStatus.ENABLED:
                            {
                                _Dest.Status = EnumReadOnlyZoneStatus.ENABLED;
                                break;
                            }
                        case EnumOperationStatus.DISABLED:
                            {
                                _Dest.Status = EnumReadOnlyZoneStatus.DISABLED;
                                break;
                            }
                        case EnumOperationStatus.NONE:
                        default:
                            {
                                _Dest.Status = EnumReadOnlyZoneStatus.NONE;
                                break;
                            }
                    }

                    foreach (var _OperationSections in _Operation.Sections)
                    {
                        string _Brush = (TypeCheck.String.IsNullOrEmpty(_OperationSections.Brush)) ? "" : _OperationSections.Brush;

                        int _LineStartOffset = p_Editor.GetColumnFromOffset(_OperationSections.Startlocation);
                        int _LineEndOffset = p_Editor.GetColumnFromOffset(_OperationSections.Endlocation);

                        DocumentLine _StartLine = p_Editor.Document.GetLineByNumber(_OperationSections.Startlocation + _LineStartOffset);
                        DocumentLine _EndLine = p_Editor.Document.GetLineByNumber(_OperationSections.Endlocation + _LineEndOffset);

                        TextZone _Zone = new TextZone();

                        _Zone.IsReadOnly = _OperationSections.IsReadOnly;
                        _Zone.IsVisible = _OperationSections.IsVisible;
                        _Zone.Brush = _Brush;
                        // The anchor segment covers whole lines, from the start of the first line
                        // to the end of the last one without its delimiter, and follows later
                        // edits to the document.
                        _Zone.Segment = new AnchorSegment(p_Editor.Document, _StartLine.Offset, _EndLine.EndOffset - _StartLine.Offset);

                        _Dest.TextZones.Add(_Zone);
                    }

                    p_Editor.TextZoneGroups.Add(_Dest);
                }
            }
        }

        /// <summary>
        /// Rebuilds head's operation list from the zone groups of all related editors, one
        /// operation per group with that group's number and status. Each zone becomes a section
        /// whose start and end lines have the editor's line shift subtracted. Groups whose owning
        /// editor cannot be found are skipped.
        /// </summary>
        private void CloseCAMProject()
        {
            head.Program.Operations.Clear();

            this.CalculateProgramEditorBoundaries();

            // The groups are copied into a list first; the owning editor is then found by
            // searching every related editor for the group.
            List<TextZoneGroup> _TextZoneGroups = this.MainProgramViewModel.RelatedEditors.SelectMany(p => p.TextZoneGroups).ToList<TextZoneGroup>();

            foreach (TextZoneGroup _TextZoneGroup in _TextZoneGroups)
            {
                ProgramEditor _Editor = this.MainProgramViewModel.RelatedEditors.FirstOrDefault(p => p.TextZoneGroups.Contains(_TextZoneGroup));

                if (_Editor != null)
                {
                    CAMProjectOperation _Operation = new CAMProjectOperation();

                    _Operation.Channel = _Editor.CurrentChannel.Number;
                    _Operation.Number = _TextZoneGroup.Number;

                    EnumReadOnlyZoneStatus _Status = _TextZoneGroup.Status;
                    switch (_Status)
                    {
                        case EnumReadOnlyZoneStatus.ENABLED:
                            {
                                _Operation.Status = EnumOperationStatus.ENABLED;
                                break;
                            }
                        case EnumReadOnlyZoneStatus.DISABLED:
                            {
                                _Operation.Status = EnumOperationStatus.DISABLED;
                                break;
                            }
                        case EnumReadOnlyZoneStatus.NONE:
                        default:
                            {
                                _Operation.Status = EnumOperationStatus.NONE;
                                break;
                            }
                    }

                    foreach (TextZone _Zone in _TextZoneGroup.TextZones)
                    {
                        DocumentLine _StartLine = _Editor.Document.GetLineByOffset(_Zone.Segment.Offset);
                        DocumentLine _EndLine = _Editor.Document.GetLineByOffset(_Zone.Segment.EndOffset);

                        int _StartLineShift = _Editor.GetLineShift(_StartLine.LineNumber);
                        int _EndLineShift = _Editor.GetLineShift(_EndLine.LineNumber);

                        CAMProjectOperationSection _Section = new CAMProjectOperationSection();

                        _Section.Startlocation = _StartLine.LineNumber - _StartLineShift;
                        _Section.Endlocation = _EndLine.LineNumber - _EndLineShift;
                        _Section.IsReadOnly = _Zone.IsReadOnly;
                        _Section.IsVisible = _Zone.IsVisible;
                        _Section.Brush = _Zone.Brush;

                        _Operation.Sections.Add(_Section);
                    }

                    head.Program.Operations.Add(_Operation);
                }
            }
        }

        /// <summary>
        /// Turns the zones into operations first, so the saved project matches the editors. A
        /// dialog is shown when no name is given or the file does not exist. Returns false only
        /// when that dialog is cancelled.
        /// </summary>
        private bool SaveInternal(string _FileName = null)
        {
            this.FileOperation = null;

            bool _Result = false;

            this.CloseCAMProject();

            this.SelectFileOperation();

            if (TypeCheck.String.IsNullOrEmpty(_FileName) || !TypeCheck.File.Exists(_FileName))
            {
                SaveFileDialog _SaveFileDialog = new SaveFileDialog();

                // A never-saved document is offered only the project filter; one with a name also
                // gets the "all files" entry.
                _SaveFileDialog.Filter = (TypeCheck.String.IsNullOrEmpty(this.FileName)) ? FirstSaveFileDialogFilter :
                    this.SaveFileDialogFilter;

                if (!TypeCheck.String.IsNullOrEmpty(this.FileName))
                {
                    _SaveFileDialog.FileName = Path.ChangeExtension(Path.GetFileNameWithoutExtension(this.FileName), CAMProjectManager.PROJECT_FILE_EXTENSION);
                }

                if (_SaveFileDialog.ShowDialog() == true)
                {
                    // The backup is reset only after the user confirms a path in the dialog, not
                    // for a direct save to the existing file.
                    this.ResetBackup();

                    this.SaveFile(_SaveFileDialog.FileName);

                    _Result = true;
                }
            }
            else
            {
                this.SaveFile(this.FileName);

                _Result = true;
            }

            this.SelectMainViewModel();

            return _Result;
        }

        /// <summary>
        /// The file name is set first, so everything below, including the key file name, works with
        /// the new path. Exceptions are shown and logged here rather than rethrown, and they skip
        /// EndSave and the MRU entry.
        /// </summary>
        private void SaveFile(string _FileName)
        {
            try
            {
                this.FileName = _FileName;

                this.File.CommandManager.BeginSave();

                if (TypeCheck.String.IsNullOrEmpty(this.MainProgramViewModel.Program.KeyFileName))
                {
                    // The key file name is filled in only when empty; for "part.wip" it becomes
                    // "part".
                    this.MainProgramViewModel.Program.KeyFileName = Path.GetFileNameWithoutExtension(this.FileName);
                }

                this.RequestSave();

                this.File.CommandManager.Flush();

                string _FileExtension = Path.GetExtension(_FileName)?.ToLower();

                // The extension is compared in lower case, so ".WIP" and ".ORG" also go the
                // transfer route through the main view model; any other extension is handed to the
                // SaveAs overload taking a file name.
                if (TypeCheck.String.IsEqual(_FileExtension, AppConfiguration.Extension.WIP) ||
                    TypeCheck.String.IsEqual(_FileExtension, AppConfiguration.Extension.ORG))
                {
                    this.TransferFileName = _FileName;

                    this.MainViewModel.SetActiveDocument(this);

                    this.MainViewModel.SaveAs(_FileName, true, true, true, true);
                }
                else
                {
                    this.SaveAs(_FileName);
                }

                this.File.CommandManager.EndSave();

                this.MainViewModel.MRU.Add(_FileName);
            }
            catch (Exception _Exc)
            {
                MessageBox.Show(Properties.Resources.STR_GENERIC_ERROR + ", " + _Exc.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);

                Logger.GetDefault().Log(_Exc, (short)Events.EV_ERROR, EventLogEntryType.Error, 0);
            }
        }

        #region ProgramDocumentBase implementation
        /// <summary>
        /// Maps the base class file onto head's part file: reads give null while head is null, and
        /// writes are dropped until a project exists.
        /// </summary>
        protected override PartFile FileInternal
        {
            get
            {
                CAMProject _CAMProject = this.head;

                if (_CAMProject == null)
                {
                    return null;
                }

                return _CAMProject.PartFile;
            }
            set
            {
                if (this.head != null)
                {
                    this.head.PartFile = value;
                }
            }
        }

        /// <summary>
        /// Same mapping for the file name: null while head is null, and writes are dropped until a
        /// project exists.
        /// </summary>
        protected override string FileNameInternal
        {
            get
            {
                CAMProject _CAMProject = this.head;

                if (_CAMProject == null)
                {
                    return null;
                }

                return _CAMProject.FileName;
            }
            set
            {

                if (this.head != null)
                {
                    this.head.FileName = value;
                }
            }
        }

        /// <summary>
        /// Unregisters the document from the program manager, then asks the CAM project manager to
        /// close the current project.
        /// </summary>
        public override void Dispose()
        {
            ProgramManager.UnRegisterDocument(this);
            CAMProjectManager.GetInstance().Close(this.Project);
        }

        public CAMProject Project
        {
            get { return head; }
            // Raising "Editors" runs this document's own handler, which re-hooks the main program
            // view model and its editors for the new project.
            set
            {
                head = value;
                RaisePropertyChanged("Editors");
            }
        }

        public override string SaveFileDialogFilter
        {
            get
            {
                return CAMProjectDocument.SAVE_FILE_DIALOG_FILTER;
            }
        }

        public static string SAVE_FILE_DIALOG_FILTER
        {
            get
            {
                // Two filter entries, the CAM project extension and all files, in
                // "label|*.ext|label|*.*" form.
                return string.Format("{0}|*.{1}|{2}|*.*", Properties.Resources.STR_CAM_PROJECT, CAMProjectManager.PROJECT_FILE_EXTENSION, Properties.Resources.STR_ALL_FILES);
            }
        }

        public static string FirstSaveFileDialogFilter
        {
            get
            {
                // A single-entry filter, used for documents that have never been saved.
                return string.Format("{0}|*.{1}", Properties.Resources.STR_CAM_PROJECT, CAMProjectManager.PROJECT_FILE_EXTENSION);
            }
        }

        public override string DefaultDocumentExtension
        {
            // Given without a leading dot, unlike TransferDocumentExtension.
            get { return "camsln"; }
        }

        public override string TransferDocumentExtension
        {
            get { return ".wip"; }
        }

        /// <summary>
        /// Refuses transfer when a CAM project export is forced. It does nothing when CanTransfer
        /// is false. It requires a file extension longer than three characters counting the dot
        /// before opening the modal transfer window.
        /// </summary>
        public override void ShowTransferDialog()
        {
            if(this.ForceCAMProjectExport)
            {
                MessageBox.Show(Obnotec.TISIS.Properties.Resources.STR_CANNOT_TRANSFER_CURRENT_DOCUMENT, "", MessageBoxButton.OK, MessageBoxImage.Information);

                return;
            }

            if (this.CanTransfer)
            {
                // ".camsln" (7) or ".wip" (4) pass, while ".nc" (3) or no extension at all show
                // the message.
                if (Path.GetExtension(this.FileName).Length <= 3)
                {
                    MessageBox.Show(Properties.Resources.STR_CAM_TIS_PROJECT_FILE_REQUIRED,
                        "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                TransferProgramWindow infoWindow = new TransferProgramWindow(this.MainViewModel, this);

                // Owning the window by the main window keeps the modal dialog on top of it.
                infoWindow.Owner = Application.Current.MainWindow;

                infoWindow.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Empty body: calling it writes nothing and the program number is not used.
        /// </summary>
        public override void SaveCopy(string _FileName, int _NewProgramNumber)
        {

        }
    }
}
