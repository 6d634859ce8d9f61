// The channel model of the work program document, written from its callers in
// WorkProgramDocument: the channels queued for normalization (renumbered on open or creation), the
// channel manager that prepares and applies it and keeps the selected channel, the selection of the
// program shown on each channel (saved around generation and restored after it), the queue of
// tasks started once a document is loaded, and the loading helpers the open paths share.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Document.DocumentFeatures;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public partial class WorkProgramDocument
    {
        private List<int> m_ChannelsToNormalize;
        private WorkProgramChannelManager m_ChannelManager;
        private WorkProgramChannelSelection m_ChannelSelection;

        /// <summary>Numbers (paths) of the channels renumbered when a file is opened or created.</summary>
        public List<int> ChannelsToNormalize
        {
            get { return m_ChannelsToNormalize ?? (m_ChannelsToNormalize = new List<int>()); }
        }

        /// <summary>Normalization, refresh and the selected channel of this document.</summary>
        internal WorkProgramChannelManager ChannelManager
        {
            get { return m_ChannelManager ?? (m_ChannelManager = new WorkProgramChannelManager(this)); }
        }

        /// <summary>The program selected on each channel.</summary>
        internal WorkProgramChannelSelection ChannelSelection
        {
            get { return m_ChannelSelection ?? (m_ChannelSelection = new WorkProgramChannelSelection(this)); }
        }

        /// <summary>The window whose view model the transfer dialog works with.</summary>
        private Obnotec.TISIS.MainWindow MainWindow
        {
            get { return Application.Current == null ? null : Application.Current.MainWindow as Obnotec.TISIS.MainWindow; }
        }

        /// <summary>The analyzer of this document (the base's document analyzer).</summary>
        private DocumentAnalyzer IsoAnalyzer
        {
            get { return DocumentAnalyzer; }
        }

        /// <summary>Identifier of the analysis started after a load.</summary>
        private Guid AnalysisParameters
        {
            get { return Guid.NewGuid(); }
        }

        /// <summary>True when the analysis of a channel of the loaded program reported an ISO error.</summary>
        public bool HasSyntaxError
        {
            get
            {
                return MainViewModel != null && MainViewModel.IsoAnalyzerResults != null
                    && MainViewModel.IsoAnalyzerResults.Values.Any(l => l != null && l.Any(r => r.Errors != null && r.Errors.Count > 0));
            }
        }

        /// <summary>
        /// Before saving, the program header is restored from the program name: every channel's
        /// header line carries the name again.
        /// </summary>
        internal void OnSaveHeadRestore()
        {
            Program program = MainViewModel == null ? null : MainViewModel.Program;
            if (program == null || string.IsNullOrEmpty(program.Name))
            {
                return;
            }

            foreach (ProgramChannel channel in program.Channels)
            {
                string code = channel.ISOCode ?? "";
                string restored = ProgramHeaderHelper.SetProgramName(code, program.Name, false, false);
                if (restored != code)
                {
                    channel.SetISOCode(restored);
                }
            }
        }

        /// <summary>The part informations follow the save: the edit date is now.</summary>
        private void UpdateFileInfo()
        {
            File.PartInfos.Date = DateTime.Now.ToString("d");
            File.PartInfos.F10_EditDate = DateTime.Now;
        }

        private void RefreshProgramView()
        {
            if (MainViewModel != null)
            {
                MainViewModel.SetProgram(MainViewModel.Program);
            }
        }

        /// <summary>The receive/transfer dialog needs a saved file to transfer.</summary>
        private bool CanDisplayReceiveProgram()
        {
            return !string.IsNullOrEmpty(FileName) && System.IO.File.Exists(FileName);
        }

        /// <summary>The transponder data of a tool is its identification (code, designation, DMS); cleared here.</summary>
        private static void ClearTransponderData(int _ArticleNumber, Tool _Tool)
        {
            if (_Tool.ToolArticle != null && _Tool.ToolArticle.Number == _ArticleNumber)
            {
                _Tool.Identification = new ToolIdentification();
            }
        }

        /// <summary>Links the tool to the article of that number in the file's catalogs.</summary>
        private static void UpdateToolArticle(PartFile _File, int _ArticleNumber, Tool _Tool)
        {
            ToolArticle article = _File.ToolCatalogs.SelectMany(c => c.ToolArticles).FirstOrDefault(a => a.Number == _ArticleNumber);
            if (article != null && _Tool.ToolArticle != article)
            {
                _Tool.InitializingWithArticle(article);
            }
        }

        /// <summary>
        /// Hands the parsed file to the document: the machine type is recorded, the programs are
        /// hooked to the file's command manager. False when the parser produced no program.
        /// </summary>
        private static bool LoadFromParser(WorkProgramDocument _Document, PartFile _File, EnumMachineType _MachineType)
        {
            if (_File == null || _File.Programs.Count == 0 || _File.Programs.Any(p => p == null))
            {
                return false;
            }

            _File.Informations.MachineType = _MachineType;
            if (_File.CommandManager != null)
            {
                _File.InitializeTrackable(_File.CommandManager);
            }
            return true;
        }

        /// <summary>The application settings the loaded file follows.</summary>
        private static class GlobalSettings
        {
            public static Obnotec.TISIS.Settings.Configuration.Settings Get()
            {
                return Obnotec.TISIS.Settings.Configuration.SettingsManager.GetSettings();
            }
        }

        /// <summary>The operator animation shows the program view model of the document loaded last.</summary>
        internal static class OperatorAnimation
        {
            public static ProgramViewModel ProgramViewModel { get; set; }
        }

        private static class FileDialogFilterHelper
        {
            public static string GetSaveFileDialogFilter()
            {
                return SAVE_FILE_DIALOG_FILTER;
            }
        }

        /// <summary>The largest work program file the transfer dialog sends (64000 bytes, as SubProgramEditorDocument refuses before the same transfer window).</summary>
        private static class CommonGlobalConstants
        {
            public const long MAX_TRANSFER_FILE_SIZE = 64000;
        }
    }

    /// <summary>
    /// Prepares, applies and refreshes the normalization of a work program document's channels and
    /// keeps the channel selected in its view.
    /// </summary>
    internal sealed class WorkProgramChannelManager
    {
        private readonly WorkProgramDocument m_Document;

        public WorkProgramChannelManager(WorkProgramDocument _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The number (path) of the selected channel; 0 when none is selected.</summary>
        public int SelectedChannel { get; private set; }

        /// <summary>Forgets the normalized texts of an earlier pass, so the file's channels are read afresh.</summary>
        public void PrepareNormalization(PartFile _File)
        {
            PartFileChannelNormalization.Pending(_File).Clear();
        }

        /// <summary>The articles of the file's catalogs are ordered again after the channels changed.</summary>
        public void UpdateToolCatalogs(PartFile _File)
        {
            _File.ReorganizeToolArticle();
        }

        /// <summary>The geometries of the file's tools are recounted after the channels changed.</summary>
        public void UpdateTools(PartFile _File)
        {
            _File.UpdateTotalGeometries();
        }

        /// <summary>The document's program view is shown again.</summary>
        public void Refresh()
        {
            ProgramViewModel viewModel = m_Document.MainProgramViewModel;
            if (viewModel != null && viewModel.Program != null)
            {
                viewModel.SetProgram(viewModel.Program);
            }
        }

        public void ResetSelection()
        {
            SelectedChannel = 0;
        }

        /// <summary>The first channel of the loaded program is selected.</summary>
        public void SelectDefaultChannel()
        {
            ProgramViewModel viewModel = m_Document.MainProgramViewModel;
            ProgramChannel first = viewModel == null || viewModel.Program == null ? null : viewModel.Program.Channels.FirstOrDefault();
            SelectedChannel = first == null ? 0 : first.Path;
        }
    }

    /// <summary>The program shown on each channel of a work program document (channel number -> program name).</summary>
    internal sealed class WorkProgramChannelSelection
    {
        private readonly WorkProgramDocument m_Document;
        private Dictionary<int, string> m_SelectedPrograms = new Dictionary<int, string>();

        public WorkProgramChannelSelection(WorkProgramDocument _Document)
        {
            m_Document = _Document;
        }

        /// <summary>Every channel shows the first program of the file that has it.</summary>
        public void Initialize(PartFile _File)
        {
            m_SelectedPrograms = new Dictionary<int, string>();
            foreach (Program program in _File.Programs)
            {
                foreach (ProgramChannel channel in program.Channels)
                {
                    if (!m_SelectedPrograms.ContainsKey(channel.Path))
                    {
                        m_SelectedPrograms.Add(channel.Path, program.Name);
                    }
                }
            }
        }

        /// <summary>A copy of the current selection.</summary>
        public Dictionary<int, string> GetSelectedPrograms()
        {
            return new Dictionary<int, string>(m_SelectedPrograms);
        }

        public void SetSelectedPrograms(Dictionary<int, string> _SelectedPrograms)
        {
            m_SelectedPrograms = new Dictionary<int, string>(_SelectedPrograms);
        }
    }

    /// <summary>Tasks run, in order, on the dispatcher once a document is loaded.</summary>
    public class TaskQueue : Queue<Action>
    {
        /// <summary>Runs and removes every queued task.</summary>
        public void Run()
        {
            while (Count > 0)
            {
                Dequeue()();
            }
        }
    }

    internal static class TaskStarter
    {
        /// <summary>Runs the queue of the document after the current dispatcher work (the load) is done.</summary>
        public static void Start(DocumentBase _Document, TaskQueue _Queue)
        {
            Dispatcher dispatcher = Application.Current == null ? null : Application.Current.Dispatcher;
            if (dispatcher == null)
            {
                _Queue.Run();
            }
            else
            {
                dispatcher.BeginInvoke(new Action(_Queue.Run), DispatcherPriority.Background);
            }
        }
    }

    /// <summary>Renumbering of the N line numbers of a channel's ISO lines.</summary>
    internal static class ChannelLineHelper
    {
        private static readonly Regex s_LineNumber = new Regex(@"^(\s*)N\d+\s*", RegexOptions.Compiled);

        /// <summary>
        /// Every line that carries a line number gets the next one, counting from _LineNumber by 10;
        /// _LineNumber holds the next number afterwards.
        /// </summary>
        public static string[] Renumber(string[] _Lines, ref int _LineNumber)
        {
            string[] result = new string[_Lines.Length];
            for (int i = 0; i < _Lines.Length; i++)
            {
                Match match = s_LineNumber.Match(_Lines[i]);
                if (match.Success)
                {
                    result[i] = match.Groups[1].Value + "N" + _LineNumber + " " + _Lines[i].Substring(match.Length);
                    _LineNumber += 10;
                }
                else
                {
                    result[i] = _Lines[i];
                }
            }
            return result;
        }
    }

    /// <summary>The program name in the header (%NAME) of an ISO text.</summary>
    internal static class ProgramHeaderHelper
    {
        private static readonly Regex s_Header = new Regex(@"^%[A-Z][A-Z0-9\-_]*", RegexOptions.Multiline);

        /// <summary>The program name of a program number (O0001).</summary>
        public static string GetProgramName(int _ProgramNumber)
        {
            return "O" + _ProgramNumber.ToString("0000");
        }

        /// <summary>
        /// Writes the name into the header: the first header only, or every one (_AllHeaders); a text
        /// without header gets one at its start when _AddWhenMissing.
        /// </summary>
        public static string SetProgramName(string _Content, string _Name, bool _AllHeaders, bool _AddWhenMissing)
        {
            string header = "%" + _Name;
            if (s_Header.IsMatch(_Content))
            {
                return _AllHeaders ? s_Header.Replace(_Content, header) : s_Header.Replace(_Content, header, 1);
            }
            return _AddWhenMissing ? header + Environment.NewLine + _Content : _Content;
        }
    }

    /// <summary>The normalization of a part file's channels: texts renumbered, then applied.</summary>
    internal static class PartFileChannelNormalization
    {
        private static readonly ConditionalWeakTable<PartFile, Dictionary<ProgramChannel, string>> s_Pending = new ConditionalWeakTable<PartFile, Dictionary<ProgramChannel, string>>();

        internal static Dictionary<ProgramChannel, string> Pending(PartFile _File)
        {
            return s_Pending.GetOrCreateValue(_File);
        }

        extension(PartFile _File)
        {
            /// <summary>The channels whose path is listed are renumbered (N10, N20 ...) into pending texts.</summary>
            public void NormalizeChannels(List<int> _Channels)
            {
                Dictionary<ProgramChannel, string> pending = Pending(_File);
                foreach (Program program in _File.Programs)
                {
                    foreach (ProgramChannel channel in program.Channels.Where(c => _Channels.Contains(c.Path)))
                    {
                        int lineNumber = 10;
                        pending[channel] = string.Join(Environment.NewLine, ChannelLineHelper.Renumber(channel.Lines, ref lineNumber));
                    }
                }
            }

            /// <summary>The pending texts become the channels' ISO code.</summary>
            public void ApplyNormalizedChannels()
            {
                Dictionary<ProgramChannel, string> pending = Pending(_File);
                foreach (KeyValuePair<ProgramChannel, string> item in pending)
                {
                    item.Key.SetISOCode(item.Value);
                }
                pending.Clear();
            }

            /// <summary>The tool settings of the application apply to the file's tool catalogs.</summary>
            public void ApplyGlobalSettings(Obnotec.TISIS.Settings.Configuration.Settings _Settings)
            {
                _File.ToolCatalogs.ApplyGlobalSettings(_Settings);
            }
        }

        extension(ObservableTrackableCollection<ToolCatalog> _Catalogs)
        {
            /// <summary>
            /// Unless the settings keep the program's tools, the articles no longer usable are
            /// not kept expanded in the catalogs.
            /// </summary>
            public void ApplyGlobalSettings(Obnotec.TISIS.Settings.Configuration.Settings _Settings)
            {
                foreach (ToolArticle article in _Catalogs.SelectMany(c => c.ToolArticles))
                {
                    if (!article.UsableToolArticle)
                    {
                        article.IsExpanded = false;
                    }
                }
            }
        }
    }
}
