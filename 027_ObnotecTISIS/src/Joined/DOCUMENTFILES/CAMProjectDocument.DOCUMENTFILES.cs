// The CAM project document's model, written from its callers in
// CAMProjectDocument: the editors of the project's part files, the queue of content updates run
// after a load, the file operation (the view model selected while saving), the save request (the
// editors' texts written into their channels), the transfer checks, and the names under which it
// reads the template, the part informations, the machine, the project manager and the editors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.CAM.Bridge.License;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Document
{
    public partial class CAMProjectDocument
    {
        private CAMProjectEditors m_Editors;
        private JobQueue m_UpdateQueue;

        /// <summary>The editors of the project's part files.</summary>
        public CAMProjectEditors Editors
        {
            get { return m_Editors ?? (m_Editors = new CAMProjectEditors(this)); }
        }

        /// <summary>The content updates run after the document is loaded.</summary>
        public JobQueue UpdateQueue
        {
            get { return m_UpdateQueue; }
            set { m_UpdateQueue = value; RaisePropertyChanged("UpdateQueue"); }
        }

        /// <summary>The view model that was selected when a file operation (save) started; null outside one.</summary>
        public ProgramViewModel FileOperation { get; set; }

        /// <summary>The file name the transfer writes (a .wip or .org saved through the main view model).</summary>
        public string TransferFileName { get; set; }

        /// <summary>A project never saved as a project file must be exported before it is transferred.</summary>
        public bool ForceCAMProjectExport
        {
            get { return head == null || string.IsNullOrEmpty(FileName); }
        }

        /// <summary>A saved file can be transferred.</summary>
        public bool CanTransfer
        {
            get { return !string.IsNullOrEmpty(FileName) && System.IO.File.Exists(FileName); }
        }

        private void RaisePropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>The editors changed: their closing handlers are hooked again.</summary>
        public void ProcessEditorUpdating()
        {
            RaisePropertyChanged("Editors");
            UpdateEditorsUserClosingHandler();
        }

        /// <summary>The title follows the file name.</summary>
        public void UpdateTitle()
        {
            RaisePropertyChanged("FileName");
            RaisePropertyChanged("Title");
        }

        /// <summary>Runs the queued content updates on the UI thread.</summary>
        private void UpdateContent()
        {
            JobQueue queue = UpdateQueue;
            if (queue == null)
            {
                return;
            }

            if (Application.Current != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(queue.Run));
            }
            else
            {
                queue.Run();
            }
        }

        /// <summary>The save works on the project's first program: the selected view model is kept in FileOperation.</summary>
        public void SelectFileOperation()
        {
            FileOperation = MainProgramViewModel;
            ProgramViewModel first = ProgramViewModels.FirstOrDefault();
            if (first != null && first != MainProgramViewModel)
            {
                MainProgramViewModel = first;
            }
        }

        /// <summary>The view model selected before the file operation is selected again.</summary>
        public void SelectMainViewModel()
        {
            if (FileOperation != null)
            {
                MainProgramViewModel = FileOperation;
                FileOperation = null;
            }
        }

        /// <summary>A new location starts without the backups of the old one.</summary>
        public void ResetBackup()
        {
            if (!string.IsNullOrEmpty(FileName))
            {
                string backup = FileName + ".bak";
                if (System.IO.File.Exists(backup))
                {
                    System.IO.File.Delete(backup);
                }
            }
        }

        /// <summary>The texts of the editors are written into their channels before the save.</summary>
        public void RequestSave()
        {
            if (MainProgramViewModel == null || MainProgramViewModel.RelatedEditors == null)
            {
                return;
            }

            foreach (ProgramEditor editor in MainProgramViewModel.RelatedEditors)
            {
                ProgramChannel channel = editor.CurrentChannel;
                if (channel != null && editor.Document != null && channel.ISOCode != editor.Document.Text)
                {
                    channel.SetISOCode(editor.Document.Text);
                }
            }
        }

        /// <summary>Writes the project to the file (the project takes the new path).</summary>
        public void SaveAs(string _FileName)
        {
            CAMProjectManager.GetInstance().SaveAs(head, _FileName);
        }

        /// <summary>
        /// The line shift of each editor: the lines its document holds before its channel's text
        /// (editor line = channel line + shift).
        /// </summary>
        private void CalculateProgramEditorBoundaries()
        {
            if (MainProgramViewModel == null || MainProgramViewModel.RelatedEditors == null)
            {
                return;
            }

            foreach (ProgramEditor editor in MainProgramViewModel.RelatedEditors)
            {
                int shift = 0;
                ProgramChannel channel = editor.CurrentChannel;
                if (channel != null && editor.Document != null && !string.IsNullOrEmpty(channel.ISOCode))
                {
                    int index = editor.Document.Text.IndexOf(channel.ISOCode, StringComparison.Ordinal);
                    if (index > 0)
                    {
                        shift = editor.Document.GetLineByOffset(index).LineNumber - 1;
                    }
                }
                CAMProjectEditorBoundaries.SetShift(editor, shift);
            }
        }

        private static class ProgramManager
        {
            /// <summary>The document leaves the application's open documents.</summary>
            public static void UnRegisterDocument(DocumentBase _Document)
            {
                MainViewModel mainViewModel = DocumentHost.MainViewModel;
                if (mainViewModel != null && mainViewModel.Documents != null)
                {
                    mainViewModel.Documents.Remove(_Document);
                }
            }
        }

        private static class AppConfiguration
        {
            public static class Extension
            {
                public const string WIP = ".wip";
                public const string ORG = ".org";
            }
        }

        private enum Events : short
        {
            EV_ERROR = 1
        }
    }

    /// <summary>The editors of a CAM project document's part files: which file's program is shown.</summary>
    public class CAMProjectEditors
    {
        private readonly CAMProjectDocument m_Document;
        private readonly List<PartFile> m_Files = new List<PartFile>();

        public CAMProjectEditors(CAMProjectDocument _Document)
        {
            m_Document = _Document;
        }

        public IList<PartFile> Files
        {
            get { return m_Files; }
        }

        public void AddFile(PartFile _File)
        {
            if (_File != null && !m_Files.Contains(_File))
            {
                m_Files.Add(_File);
            }
        }

        /// <summary>The file's programs get a view model each when they have none yet.</summary>
        public void UpdateFile(PartFile _File)
        {
            AddFile(_File);
            foreach (Program program in _File.Programs)
            {
                if (!m_Document.ProgramViewModels.Any(v => v.Program == program))
                {
                    ProgramViewModel viewModel = new ProgramViewModel();
                    viewModel.Program = program;
                    m_Document.ProgramViewModels.Add(viewModel);
                }
            }
        }

        /// <summary>Only part files holding programs stay in the editors.</summary>
        public void CheckFileTypes()
        {
            m_Files.RemoveAll(f => f.Programs == null || f.Programs.Count == 0);
        }

        /// <summary>The view models of programs no longer in the document's file are dropped.</summary>
        public void Refresh()
        {
            PartFile file = m_Document.File;
            if (file == null)
            {
                return;
            }
            foreach (ProgramViewModel viewModel in m_Document.ProgramViewModels.Where(v => !file.Programs.Contains(v.Program)).ToList())
            {
                m_Document.ProgramViewModels.Remove(viewModel);
            }
        }

        public void SelectFirst()
        {
            ProgramViewModel first = m_Document.ProgramViewModels.FirstOrDefault();
            if (first != null)
            {
                m_Document.MainProgramViewModel = first;
            }
        }

        /// <summary>The first program of the file is shown.</summary>
        public void SelectFile(PartFile _File)
        {
            ProgramViewModel viewModel = m_Document.ProgramViewModels.FirstOrDefault(v => _File.Programs.Contains(v.Program));
            if (viewModel != null)
            {
                m_Document.MainProgramViewModel = viewModel;
            }
        }
    }

    /// <summary>Jobs run in order once a document's content is loaded.</summary>
    public class JobQueue : TaskQueue
    {
    }

    /// <summary>The version of the document format a machine supports (the part file schema's major version).</summary>
    public enum DocumentVersion
    {
        CAMProjectSupportMasterBP = 2,
        Schema3 = 3
    }

    /// <summary>Renumbering of a channel's ISO text (N10, N20 ...).</summary>
    internal static class ISONormalizer
    {
        public static string Normalize(string _Content, ref int _Count)
        {
            int lineNumber = 10;
            string[] lines = ChannelLineHelper.Renumber((_Content ?? "").Replace("\r\n", "\n").Split('\n'), ref lineNumber);
            _Count = (lineNumber - 10) / 10;
            return string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>The part informations a loaded CAM part file carries: its machine type.</summary>
    internal static class PartInfoUtilities
    {
        public static bool ApplyStringTags(ProgramDocumentBase _Document, PartFile _File, EnumMachineType _MachineType)
        {
            if (_File == null || _File.PartInfos == null)
            {
                return false;
            }
            _File.PartInfos.MachineType = _MachineType;
            return true;
        }
    }

    /// <summary>The line shift of each editor between its lines and its channel's lines.</summary>
    internal static class CAMProjectEditorBoundaries
    {
        private static readonly ConditionalWeakTable<ProgramEditor, StrongBox<int>> s_Shifts = new ConditionalWeakTable<ProgramEditor, StrongBox<int>>();
        private static readonly ConditionalWeakTable<ProgramEditor, StrongBox<bool>> s_Closing = new ConditionalWeakTable<ProgramEditor, StrongBox<bool>>();
        private static readonly ConditionalWeakTable<CAMProjectOperationList, StrongBox<int>> s_Licenses = new ConditionalWeakTable<CAMProjectOperationList, StrongBox<int>>();

        internal static void SetShift(ProgramEditor _Editor, int _Shift)
        {
            s_Shifts.GetOrCreateValue(_Editor).Value = _Shift;
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>Lines the editor holds before its channel's text.</summary>
            public int GetLineShift(int _LineNumber)
            {
                return s_Shifts.GetOrCreateValue(_Editor).Value;
            }

            /// <summary>The shift that turns a channel line into the editor's line.</summary>
            public int GetColumnFromOffset(int _Location)
            {
                return s_Shifts.GetOrCreateValue(_Editor).Value;
            }

            /// <summary>The user asked to close the editor.</summary>
            public bool RequestingClosing
            {
                get { return s_Closing.GetOrCreateValue(_Editor).Value; }
                set { s_Closing.GetOrCreateValue(_Editor).Value = value; }
            }
        }

        extension(CAMProjectOperationList _List)
        {
            /// <summary>The machining licence (licence type) the project's operations were made under.</summary>
            public int MachiningLicense
            {
                get { return s_Licenses.GetOrCreateValue(_List).Value; }
                set { s_Licenses.GetOrCreateValue(_List).Value = value; }
            }
        }

        extension(MastercamSwissLicensesInfo _Info)
        {
            /// <summary>The selected licence: the licence type.</summary>
            public int CurrentSelection
            {
                get { return _Info.LicenseType; }
            }
        }

        extension(MainViewModel _MainViewModel)
        {
            /// <summary>The CAM licences of the application (<see cref="MainViewModel.MastercamSwissLicensesInfo"/>).</summary>
            public MastercamSwissLicensesInfo LicenseInfos
            {
                get { return _MainViewModel.MastercamSwissLicensesInfo; }
            }

            /// <summary>The document becomes the current one (the last of the open documents).</summary>
            public void SetActiveDocument(DocumentBase _Document)
            {
                int index = _MainViewModel.Documents.IndexOf(_Document);
                if (index >= 0 && index != _MainViewModel.Documents.Count - 1)
                {
                    _MainViewModel.Documents.Move(index, _MainViewModel.Documents.Count - 1);
                }
            }

            /// <summary>Saves the current document under the name (a copy in the file's format).</summary>
            public bool SaveAs(string _FileName, bool _AddToMRU, bool _CurrentOnly, bool _Overwrite, bool _Notify)
            {
                DocumentBase document = _MainViewModel.GetCurrentDocumentTisisOrDefault();
                if (document == null || (!_Overwrite && System.IO.File.Exists(_FileName)))
                {
                    return false;
                }
                using (FileStream stream = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
                {
                    document.SaveCopy(stream);
                }
                if (_AddToMRU)
                {
                    _MainViewModel.MRU.Add(_FileName);
                }
                return true;
            }
        }

        extension(CAMProjectManager _Manager)
        {
            /// <summary>Writes the project to the file without changing its path.</summary>
            public void SaveCopy(CAMProject _Project, string _FileName)
            {
                using (FileStream stream = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
                {
                    _Manager.SaveAs(_Project, stream);
                }
            }

            public void SaveCopy(CAMProject _Project, Stream _Stream)
            {
                _Manager.SaveAs(_Project, _Stream);
            }

            /// <summary>The project's temporary files are removed (<see cref="CAMProjectManager.Clean"/>).</summary>
            public void Close(CAMProject _Project)
            {
                if (_Project != null)
                {
                    _Manager.Clean(_Project);
                }
            }
        }

        extension(PartTemplate _Template)
        {
            /// <summary>A template that is a CAM project file.</summary>
            public bool IsCAMProject
            {
                get { return _Template.IsGenerated; }
            }

            /// <summary>True when the template file ends its lines with LF alone.</summary>
            public bool UseLFDelimiter
            {
                get
                {
                    if (string.IsNullOrEmpty(_Template.FilePath) || !System.IO.File.Exists(_Template.FilePath))
                    {
                        return false;
                    }
                    string text = System.IO.File.ReadAllText(_Template.FilePath);
                    return text.Contains("\n") && !text.Contains("\r\n");
                }
            }

            /// <summary>The lines of the template's description.</summary>
            public List<string> Comments
            {
                get { return (_Template.Description ?? "").Replace("\r\n", "\n").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList(); }
            }
        }

        extension(PartInfos _Infos)
        {
            public void Append(IEnumerable<string> _Comments)
            {
                _Infos.Comments.AddRange(_Comments);
            }

            /// <summary>The edit date as ticks.</summary>
            public long ModificationDate
            {
                get { return _Infos.F10_EditDate.Ticks; }
                set { _Infos.F10_EditDate = new DateTime(value); }
            }
        }

        extension(DateTime _Date)
        {
            public long ToLong()
            {
                return _Date.Ticks;
            }
        }

        extension(MachineBase _Machine)
        {
            /// <summary>The newest document version the machine's files can take: the part file schema's major version.</summary>
            public DocumentVersion MaxDocumentVersionSupported
            {
                get { return (DocumentVersion)(int)double.Parse(PartFile.ACTUAL_SCHEMA_VERSION, System.Globalization.CultureInfo.InvariantCulture); }
            }
        }

        extension(PartFile _File)
        {
            /// <summary>The file takes the current schema (<see cref="PartFile.UpdateVersion"/>).</summary>
            public void Upgrade(MachineBase _Machine)
            {
                _File.UpdateVersion();
            }

            /// <summary>The upgraded state is the saved state of the file.</summary>
            public void Save()
            {
                if (_File.CommandManager != null)
                {
                    _File.CommandManager.AcceptChanges();
                }
            }
        }

        extension(DNCParserFactory)
        {
            public static DNCParserBase Create(EnumMachineType _MachineType)
            {
                return DNCParserFactory.GetParserForMachineType(_MachineType);
            }
        }

        extension(IncompatibleArticlesException _Exception)
        {
            public List<ToolArticle> ExpectedArticles
            {
                get { return new List<ToolArticle> { _Exception.FirstArticle }; }
            }

            public List<ToolArticle> FoundArticles
            {
                get { return new List<ToolArticle> { _Exception.SecondArticle }; }
            }
        }
    }

    internal static partial class TypeCheck
    {
        internal static partial class String
        {
            public static bool IsEqual(string _First, string _Second)
            {
                return string.Equals(_First, _Second);
            }
        }
    }
}

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        internal static string STR_DEST_LINE_DELIMITER { get { throw new NotSupportedException("Resource text STR_DEST_LINE_DELIMITER is not available."); } }
        internal static string STR_INCOMPATIBLE_ARTICLES { get { throw new NotSupportedException("Resource text STR_INCOMPATIBLE_ARTICLES is not available."); } }
        internal static string STR_INCOMPATIBLE_ARTICLES_HINT { get { throw new NotSupportedException("Resource text STR_INCOMPATIBLE_ARTICLES_HINT is not available."); } }
        internal static string STR_ERROR { get { throw new NotSupportedException("Resource text STR_ERROR is not available."); } }
        internal static string STR_OPEN_FILE_ERROR { get { throw new NotSupportedException("Resource text STR_OPEN_FILE_ERROR is not available."); } }
        internal static string STR_GENERIC_ERROR { get { throw new NotSupportedException("Resource text STR_GENERIC_ERROR is not available."); } }
        internal static string STR_CAM_PROJECT { get { throw new NotSupportedException("Resource text STR_CAM_PROJECT is not available."); } }
        internal static string STR_ALL_FILES { get { throw new NotSupportedException("Resource text STR_ALL_FILES is not available."); } }
        internal static string STR_CANNOT_TRANSFER_CURRENT_DOCUMENT { get { throw new NotSupportedException("Resource text STR_CANNOT_TRANSFER_CURRENT_DOCUMENT is not available."); } }
        internal static string STR_CAM_TIS_PROJECT_FILE_REQUIRED { get { throw new NotSupportedException("Resource text STR_CAM_TIS_PROJECT_FILE_REQUIRED is not available."); } }
    }
}
