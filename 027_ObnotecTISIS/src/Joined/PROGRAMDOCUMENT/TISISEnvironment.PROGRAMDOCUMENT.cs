// The application environment the program document (ProgramDocument.cs) reads on save,
// save-as-template and transfer: the CAM project manager, the script databases, the template database,
// the transfer option after save and the main window; and the listener of the working channels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    /// <summary>The application environment of the documents.</summary>
    public sealed class TISISEnvironment
    {
        private static readonly TISISEnvironment s_Instance = new TISISEnvironment();
        private long? m_MaxSessionParameterFileSize;

        private TISISEnvironment()
        {
            ProgramTemplateScriptDB = new ProgramTemplateScriptDB();
            ProgramScriptDB = new ProgramScriptDB();
            TemplateDB = new TemplateDB();
            ApplicationContext = new TISISApplicationContext();
            Document_TransferFileAfterSave = TransferOptions.Ask;
        }

        public static TISISEnvironment Instance()
        {
            return s_Instance;
        }

        /// <summary>The CAM project manager (<see cref="CAMProjectManager.Default"/>).</summary>
        public CAMProjectManager CAMProjectManager
        {
            get { return CAMProjectManager.Default; }
        }

        /// <summary>Where the template scripts stand.</summary>
        public ProgramTemplateScriptDB ProgramTemplateScriptDB { get; private set; }

        /// <summary>Reads and writes the script files of the programs.</summary>
        public ProgramScriptDB ProgramScriptDB { get; private set; }

        /// <summary>The program templates.</summary>
        public TemplateDB TemplateDB { get; private set; }

        /// <summary>What happens with the machine copy after a save.</summary>
        public TransferOptions Document_TransferFileAfterSave { get; set; }

        /// <summary>The largest session parameter file that may be transferred (must be configured).</summary>
        public long MaxSessionParameterFileSize
        {
            get
            {
                if (!m_MaxSessionParameterFileSize.HasValue)
                    throw new NotSupportedException("The session parameter file size limit is not configured.");
                return m_MaxSessionParameterFileSize.Value;
            }
            set { m_MaxSessionParameterFileSize = value; }
        }

        /// <summary>The application context (main window).</summary>
        public TISISApplicationContext ApplicationContext { get; private set; }
    }

    /// <summary>The running application as the documents see it.</summary>
    public sealed class TISISApplicationContext
    {
        /// <summary>The main window of the application.</summary>
        public Window MainWindowHandle
        {
            get { return Application.Current != null ? Application.Current.MainWindow : null; }
        }
    }

    /// <summary>Where the template scripts stand.</summary>
    public sealed class ProgramTemplateScriptDB
    {
        public ProgramTemplateScriptDB()
        {
            // {0} = template directory, {1} = generator file name, {2} = current file name (without extension).
            PathToScriptFiles = Path.Combine("{0}", "{1}");
        }

        /// <summary>Format of the path of a template script.</summary>
        public string PathToScriptFiles { get; set; }
    }

    /// <summary>The script file of a program: the text of its channels.</summary>
    public sealed class ProgramScriptDB
    {
        /// <summary>The script of the program: the text of each channel, one after the other.</summary>
        public string GetScriptFile(PartFileHeader _Header, PartFile _File, Program _Program)
        {
            StringBuilder script = new StringBuilder();
            if (_Program != null && _Program.ProgramChannels != null)
            {
                foreach (ProgramChannel channel in _Program.ProgramChannels)
                {
                    if (script.Length > 0 && !script.ToString().EndsWith(Environment.NewLine))
                        script.AppendLine();
                    script.Append(channel.Text ?? string.Empty);
                }
            }
            return script.ToString();
        }

        /// <summary>Writes the script of the program to a file.</summary>
        public void SaveScriptFile(PartFileHeader _Header, PartFile _File, Program _Program, string _FileName)
        {
            System.IO.File.WriteAllText(_FileName, GetScriptFile(_Header, _File, _Program));
        }
    }

    /// <summary>The program templates; the default ones are registered by path.</summary>
    public sealed class TemplateDB
    {
        private readonly HashSet<string> m_DefaultTemplates = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public void AddDefaultTemplate(string _FileName)
        {
            if (!string.IsNullOrEmpty(_FileName))
                m_DefaultTemplates.Add(Path.GetFullPath(_FileName));
        }

        public bool IsDefaultTemplate(string _FileName)
        {
            return !string.IsNullOrEmpty(_FileName) && m_DefaultTemplates.Contains(Path.GetFullPath(_FileName));
        }
    }

    /// <summary>Source of the entries the program document writes to the event log.</summary>
    public enum EventSource
    {
        TISIS_MachineBackend
    }

    /// <summary>Follows which channels of the document's current program are worked on.</summary>
    public sealed class ProgramChannelsListener
    {
        private readonly ProgramDocument m_Document;
        private HashSet<int> m_InitialChannels;

        public ProgramChannelsListener(ProgramDocument _Document)
        {
            m_Document = _Document;
        }

        private static IEnumerable<ProgramChannel> Channels(ProgramViewModel _ViewModel)
        {
            if (_ViewModel == null || _ViewModel.Program == null || _ViewModel.Program.ProgramChannels == null)
                return Enumerable.Empty<ProgramChannel>();
            return _ViewModel.Program.ProgramChannels;
        }

        /// <summary>Keeps the working channels of the program as they stand (the reference of <see cref="WorkingChannelChanged"/>).</summary>
        public void Reset(ProgramViewModel _ViewModel)
        {
            m_InitialChannels = new HashSet<int>(Channels(_ViewModel).Where(c => !c.NotUsedChannel).Select(c => c.Index));
        }

        /// <summary>The channels in use of the current program: index and text.</summary>
        public Dictionary<int, string> ActiveWorkingChannels()
        {
            var result = new Dictionary<int, string>();
            foreach (ProgramChannel channel in Channels(m_Document.CurrentProgramViewModel))
            {
                if (!channel.NotUsedChannel && !result.ContainsKey(channel.Index))
                    result.Add(channel.Index, channel.Text);
            }
            if (m_InitialChannels == null)
                m_InitialChannels = new HashSet<int>(result.Keys);
            return result;
        }

        /// <summary>Sets the channels in use back to the ones <see cref="ActiveWorkingChannels"/> returned.</summary>
        public void ReActiveWorkingChannels(Dictionary<int, string> _Channels)
        {
            if (_Channels == null)
                return;
            foreach (ProgramChannel channel in Channels(m_Document.CurrentProgramViewModel))
                channel.NotUsedChannel = !_Channels.ContainsKey(channel.Index);
        }

        /// <summary>True when the channels in use differ from the kept ones.</summary>
        public bool WorkingChannelChanged(ProgramViewModel _ViewModel)
        {
            if (m_InitialChannels == null)
            {
                Reset(_ViewModel);
                return false;
            }
            var current = new HashSet<int>(Channels(_ViewModel).Where(c => !c.NotUsedChannel).Select(c => c.Index));
            return !current.SetEquals(m_InitialChannels);
        }
    }

    public partial class ProgramDocument
    {
        private ProgramChannelsListener m_ProgramChannelsListener;

        /// <summary>The listener of the working channels of the document.</summary>
        public ProgramChannelsListener ProgramChannelsListener
        {
            get { return m_ProgramChannelsListener ?? (m_ProgramChannelsListener = new ProgramChannelsListener(this)); }
        }
    }

    public static class CAMProjectManagerExtensions
    {
        extension(CAMProjectManager _Manager)
        {
            /// <summary>Opens a CAM project (<see cref="CAMProjectManager.Open(string)"/>).</summary>
            public CAMProject LoadProject(string _Path) => _Manager.Open(_Path);
        }

        extension(CAMProject _Project)
        {
            /// <summary>The project as it stands in the file system (its folder and job files).</summary>
            public CAMFileSystemProject FileSystemProject => new CAMFileSystemProject(_Project);
        }
    }

    /// <summary>A CAM project as it stands in the file system.</summary>
    public sealed class CAMFileSystemProject
    {
        public CAMFileSystemProject(CAMProject _Project)
        {
            string path = _Project != null ? _Project.Path : null;
            Path = string.IsNullOrEmpty(path) ? string.Empty : (System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)) ?? string.Empty);
            CAMJobCentral = new CAMJobCentral(_Project);
        }

        /// <summary>The folder of the project file.</summary>
        public string Path { get; private set; }

        /// <summary>The central job of the project.</summary>
        public CAMJobCentral CAMJobCentral { get; private set; }
    }

    /// <summary>The central job of a CAM project.</summary>
    public sealed class CAMJobCentral
    {
        public CAMJobCentral(CAMProject _Project)
        {
            GeneratorFileName = _Project != null ? _Project.FileName : string.Empty;
        }

        /// <summary>The file the job's program is generated from (the project file).</summary>
        public string GeneratorFileName { get; private set; }
    }
}
