// What the PTO document's Open path calls: the load configuration (the
// application's settings), its program views (the program view models), the restore-tool question,
// the tooling schema of a part (its tool correctors), the machine structure's axes and the corrector
// set on an axis (IProgramDocument.SetTool), the renumbering of a channel's blocks, the program
// groups check, the recent files of the main window and the document's changed flag.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    /// <summary>A program document on which a corrector can be set for a machine axis.</summary>
    public interface IProgramDocument
    {
        void SetTool(Axis _Axis, int _CorrectorID);
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Where documents take the configuration they load part files with.</summary>
        internal static readonly PartLoadConfigurationSource s_mainWindow = new PartLoadConfigurationSource();
    }

    internal sealed class PartLoadConfigurationSource
    {
        /// <summary>The application's settings.</summary>
        public object CreateLoadConfiguration()
        {
            return Obnotec.TISIS.Settings.Configuration.SettingsManager.GetSettings();
        }
    }

    public partial class PTODocument : IProgramDocument
    {
        /// <summary>The views of the file's programs (<see cref="ProgramDocumentBase.ProgramViewModels"/>).</summary>
        public ObservableCollection<ProgramViewModel> FileViews
        {
            get { return ProgramViewModels; }
        }

        /// <summary>The machine structure of the document: the axes that carry correctors.</summary>
        private PTOAxes MachineStructure
        {
            get { return Ramps; }
        }

        /// <summary>False clears the document's changes (they become the saved state).</summary>
        public bool IsDocumentChanged
        {
            get { return IsModified; }
            set
            {
                if (!value)
                {
                    ClearDirty();
                }
            }
        }

        void IProgramDocument.SetTool(Axis _Axis, int _CorrectorID)
        {
            CorrectorsTable.SetCorrectorAxisID(_Axis, _CorrectorID);
        }

        /// <summary>
        /// A part with programs but no tool catalog asks whether to open it without its tools;
        /// false when the user declines.
        /// </summary>
        private bool IfProgramDefinedShowRestoreToolDialog(PartFile _File, int _ProgramCount)
        {
            if (_ProgramCount == 0 || _File.ToolCatalogs.Count > 0)
            {
                return true;
            }
            return ShowMessage(LocalizationManager.GetString("MsgRestoreToolsMissing", false), string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        /// <summary>The first block id of a channel: the counter's value, which moves on by 10.</summary>
        private static int GetUniqueID(ProgramChannel _Channel, ref int _ID)
        {
            int id = _ID;
            _ID += 10;
            return id;
        }

        /// <summary>The program of the main program view, else of the first view.</summary>
        public Program FirstProgram
        {
            get
            {
                ProgramViewModel view = ProgramViewModels.FirstOrDefault(v => v.Program != null && v.Program.IsMainProgram) ?? ProgramViewModels.FirstOrDefault();
                return view == null ? null : view.Program;
            }
        }

        private static string SelectProgramKey(Program _Program)
        {
            return SelectProgramGroupName(_Program);
        }

        private static bool GroupHasFixedSize(IGrouping<string, Program> _Group)
        {
            return GroupHasOtherFixedSize(_Group);
        }
    }

    /// <summary>The tooling schema of a part: its tool correctors.</summary>
    public sealed class PartToolingSchemaSet
    {
        public PartToolingSchemaSet(List<ToolCorrector> _ToolCorrectors)
        {
            ToolCorrectors = _ToolCorrectors;
        }

        public List<ToolCorrector> ToolCorrectors { get; private set; }
    }

    internal static class PTODocumentLoadExtensions
    {
        extension(ProgramViewModel _ViewModel)
        {
            public void LoadFromProgram(Program _Program)
            {
                _ViewModel.SetProgram(_Program);
            }

            /// <summary>True when the view model shows the part's main program.</summary>
            public bool IsMainProgram
            {
                get { return _ViewModel.Program != null && _ViewModel.Program.IsMainProgram; }
            }

            /// <summary>The type of the program: the letters its name starts with (O1234 -> "O").</summary>
            public string ProgramType
            {
                get { return _ViewModel.Program == null ? string.Empty : new string((_ViewModel.Program.Name ?? string.Empty).TakeWhile(char.IsLetter).ToArray()); }
            }
        }

        extension(PartFile _File)
        {
            /// <summary>The program becomes the only program of the part.</summary>
            public void SetPartProgram(Program _Program)
            {
                _File.Programs.Clear();
                _File.Programs.Add(_Program);
            }

            /// <summary>The tool correctors of the part; null when it has none.</summary>
            public PartToolingSchemaSet ToolingSchemaSet
            {
                get { return _File.ToolCorrectors == null ? null : new PartToolingSchemaSet(_File.ToolCorrectors); }
            }
        }

        extension(Program _Program)
        {
            /// <summary>The blocks (ISO lines) of all the program's channels.</summary>
            public List<string> Blocks
            {
                get { return _Program.Channels.SelectMany(c => c.Lines).ToList(); }
            }

            /// <summary>The program's channels are tracked by the part file's command manager.</summary>
            public void CreatePartFile(PartFile _File)
            {
                if (_File.CommandManager != null)
                {
                    _Program.InitializeTrackable(_File.CommandManager);
                }
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>The name the axis is assigned under.</summary>
            public string Assignment
            {
                get { return _Axis.Name; }
            }
        }

        extension(ToolCorrector _Corrector)
        {
            /// <summary>The axis (area) the corrector works on.</summary>
            public string AreaWindow
            {
                get { return _Corrector.AxisName; }
            }

            /// <summary>The corrector's value in the corrector table (its id).</summary>
            public double DVal
            {
                get { return _Corrector.ID; }
            }
        }

        extension(ProgramChannel _Channel)
        {
            /// <summary>Renumbers the channel's blocks (N lines) from the id, by 10.</summary>
            public void NormalizeProgramBlocksID(int _FirstID)
            {
                int id = _FirstID;
                _Channel.Lines = ChannelLineHelper.Renumber(_Channel.Lines, ref id);
            }
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainWindow
    {
        /// <summary>The recent files (<see cref="MruDocuments"/>).</summary>
        public static Obnotec.TISIS.MRU.MRUStore MRUManager
        {
            get { return MruDocuments; }
        }
    }
}
