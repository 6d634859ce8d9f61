// What the PTO document's open-with-content path calls: the PTO parser of a text,
// the part the analysis works on, the program view models (ProgramContent), the machine type and
// program-group checks, the machine axes with their corrector ids, the validation of the loaded
// programs, the change tracking of the part, the application model and its recent files, and the
// state after a load (ClearDirty, LoadTime).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.PTO.Parser;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private readonly PTOAnalysisContext m_AnalyzerContext = new PTOAnalysisContext();
        private readonly Dictionary<Axis, int> m_CorrectorAxisIDs = new Dictionary<Axis, int>();
        private PTOFileValidator m_FileValidator;

        /// <summary>The view models of the document's programs (<see cref="ProgramDocumentBase.ProgramViewModels"/>).</summary>
        private ObservableCollection<ProgramViewModel> ProgramContent
        {
            get { return ProgramViewModels; }
        }

        /// <summary>The application model of the document (its main view model).</summary>
        public MainViewModel Model
        {
            get { return MainViewModel; }
        }

        /// <summary>When the document's file was last loaded.</summary>
        public DateTime LoadTime { get; private set; }

        /// <summary>The corrector id set for each machine axis.</summary>
        public IReadOnlyDictionary<Axis, int> CorrectorAxisIDs
        {
            get { return m_CorrectorAxisIDs; }
        }

        private PTOAnalysisContextHolder Analyzer
        {
            get { return new PTOAnalysisContextHolder(m_AnalyzerContext); }
        }

        /// <summary>The axes of the machine that carry correctors.</summary>
        private PTOAxes Ramps
        {
            get { return new PTOAxes(_axeCorrectors == null ? new List<Axis>() : _axeCorrectors.Keys.ToList()); }
        }

        private PTOCorrectorsTable CorrectorsTable
        {
            get { return new PTOCorrectorsTable(m_CorrectorAxisIDs); }
        }

        private PTOFileValidator FileValidator
        {
            get { return m_FileValidator ?? (m_FileValidator = new PTOFileValidator()); }
        }

        /// <summary>A program view model counts as loaded when its program has channels.</summary>
        private static bool IsProgramViewModelLoaded(ProgramViewModel _ProgramViewModel)
        {
            return _ProgramViewModel.Program != null && _ProgramViewModel.Program.Channels.Count > 0;
        }

        /// <summary>A part can be opened for any known machine type.</summary>
        private static bool CheckMachineCompatibility(PartFile _File, EnumMachineType _MachineType)
        {
            return _File != null && _MachineType != EnumMachineType.UNKNOWN && _MachineType != EnumMachineType.Unknown;
        }

        /// <summary>The group of a program: its name without the trailing number (PRG12 -> PRG).</summary>
        private static string SelectProgramGroupName(Program _Program)
        {
            return (_Program.Name ?? string.Empty).TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
        }

        /// <summary>Every program of a group has the same number of channels.</summary>
        private static bool GroupHasOtherFixedSize(IGrouping<string, Program> _Group)
        {
            return _Group.Select(p => p.Channels.Count).Distinct().Count() <= 1;
        }

        /// <summary>The first program whose analysis reported an error is selected.</summary>
        private void SetSelectedProgramError()
        {
            ProgramViewModel withError = ProgramViewModels.FirstOrDefault(p => p.IsoAnalyzerResults != null
                && p.IsoAnalyzerResults.Values.Any(l => l != null && l.Any(r => r.Errors != null && r.Errors.Count > 0)));
            if (withError != null)
            {
                SelectedProgram = withError;
            }
        }

        /// <summary>The changes made while loading are the saved state.</summary>
        private void ClearDirty()
        {
            if (File != null && File.CommandManager != null)
            {
                File.CommandManager.ClearHistory();
                File.CommandManager.AcceptChanges();
            }
        }

        private static class PartFileParser
        {
            public static PTOParser Instance
            {
                get { return PTOParser.InstanceOf(); }
            }
        }
    }

    /// <summary>The part the document's analysis works on.</summary>
    internal sealed class PTOAnalysisContext
    {
        public PartFile PartFile { get; set; }
    }

    internal sealed class PTOAnalysisContextHolder
    {
        public PTOAnalysisContextHolder(PTOAnalysisContext _Context)
        {
            Context = _Context;
        }

        public PTOAnalysisContext Context { get; private set; }
    }

    internal sealed class PTOAxes
    {
        public PTOAxes(List<Axis> _Axes)
        {
            Axes = _Axes;
        }

        public List<Axis> Axes { get; private set; }
    }

    internal sealed class PTOCorrectorsTable
    {
        private readonly Dictionary<Axis, int> m_IDs;

        public PTOCorrectorsTable(Dictionary<Axis, int> _IDs)
        {
            m_IDs = _IDs;
        }

        public void SetCorrectorAxisID(Axis _Axis, int _ID)
        {
            m_IDs[_Axis] = _ID;
        }
    }

    /// <summary>Checks the programs of an attached part: two programs must not share a number.</summary>
    internal sealed class PTOFileValidator
    {
        private PartFile m_File;

        /// <summary>Numbers used by more than one program at the last validation.</summary>
        public List<int> DuplicateProgramNumbers { get; private set; } = new List<int>();

        public void Attach(PartFile _File)
        {
            m_File = _File;
        }

        public void Detach(PartFile _File)
        {
            if (m_File == _File)
            {
                m_File = null;
            }
        }

        public void Reset()
        {
            DuplicateProgramNumbers = new List<int>();
        }

        public void Validate()
        {
            DuplicateProgramNumbers = m_File == null ? new List<int>()
                : m_File.Programs.GroupBy(p => p.Number).Where(g => g.Count() > 1).Select(g => g.Key).ToList();
        }
    }

    /// <summary>The tracker of a part's changes: its command manager.</summary>
    internal sealed class ChangeTracker
    {
        public static readonly ChangeTracker Instance = new ChangeTracker();

        public void Track(PartFile _File)
        {
            if (_File.CommandManager == null)
            {
                _File.InitializeTrackable(new Obnotec.TISIS.CommandManager.CommandManager());
            }
        }
    }

    /// <summary>The recent files of the application as the PTO document adds to them.</summary>
    public sealed class PTORecentFiles
    {
        private readonly Obnotec.TISIS.MRU.MRUStore m_Store;

        public PTORecentFiles(Obnotec.TISIS.MRU.MRUStore _Store)
        {
            m_Store = _Store;
        }

        /// <summary>True when there is no recent files store to add to.</summary>
        public bool IsReadOnly
        {
            get { return m_Store == null; }
        }

        public void Add(string _FileName)
        {
            m_Store.Add(_FileName);
        }
    }

    internal static class PTODocumentOpenExtensions
    {
        extension(PTOParser _Parser)
        {
            public PartFile ParserString(string _Content)
            {
                return _Parser.ParseString(_Content);
            }
        }

        extension(PartFile _File)
        {
            public List<ToolCorrector> TOOL_Correctors
            {
                get { return _File.ToolCorrectors; }
            }

            /// <summary>Every program of the file gets a view model in the list when it has none.</summary>
            public void LoadPrograms(ObservableCollection<ProgramViewModel> _Programs)
            {
                foreach (Program program in _File.Programs)
                {
                    if (!_Programs.Any(p => p.Program == program))
                    {
                        ProgramViewModel viewModel = new ProgramViewModel();
                        viewModel.Program = program;
                        _Programs.Add(viewModel);
                    }
                }
            }

            /// <summary>The articles of the file's catalogs are put in order again.</summary>
            public void FixArticles()
            {
                _File.ReorganizeToolArticle();
            }

            public void SetChangeTracker(ChangeTracker _Tracker)
            {
                _Tracker.Track(_File);
            }
        }

        extension(MainViewModel _MainViewModel)
        {
            public PTORecentFiles RecentFiles
            {
                get { return new PTORecentFiles(_MainViewModel.MRUStore); }
            }
        }
    }
}
