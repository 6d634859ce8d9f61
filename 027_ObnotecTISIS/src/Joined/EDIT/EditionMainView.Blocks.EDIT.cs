// What the edition view still names on its editors, zones and documents:
// - the zone kinds a zone group is searched by (TextZoneTypeConstants: hidden names, throwing),
//   a zone found by that name, whether it is selected and the (name, text) pair it holds, and
//   the generic commands of an editor those pairs are written to;
// - the block of an editor's text the caret is in (SelectedBlock: the zone group holding the
//   caret) and its kind (ProgramBlockTypeEnum; what makes a group a geometry block is not in the
//   source: throwing);
// - whether an operation opens its channel (the first operation of the channel);
// - the program manager's current program (the program shown in the current document);
// - the machine of the application (the machine last selected in the monitor) and the update of
//   a PTO document for it and for a program;
// - the CAM bridge that turns a CAM project into output (MastercamDefaultBridge: the launcher run
//   on the configuration of the project, the editor's interpreted functions and the operations of
//   the zones given).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>Names of the zones a zone group holds for the edition view: not in the source.</summary>
    internal static class TextZoneTypeConstants
    {
        /// <summary>Name of the zone of a temporary G command.</summary>
        public static string TemporaryGCommandZone
        {
            get { throw new NotSupportedException("TextZoneTypeConstants.TemporaryGCommandZone: the zone name is not in the source."); }
        }

        /// <summary>Name of the zone of the machinable diameter.</summary>
        public static string MachinableDiameterZone
        {
            get { throw new NotSupportedException("TextZoneTypeConstants.MachinableDiameterZone: the zone name is not in the source."); }
        }
    }

    /// <summary>Kinds of the blocks of a program's text.</summary>
    public enum ProgramBlockTypeEnum
    {
        /// <summary>The caret is in no block.</summary>
        None,
        Geometry
    }

    /// <summary>The lines a zone of a block spans.</summary>
    public sealed class ProgramBlockLineRange
    {
        public ProgramBlockLineRange(DocumentLine _StartLine, DocumentLine _EndLine)
        {
            StartLine = _StartLine;
            EndLine = _EndLine;
        }

        public DocumentLine StartLine { get; private set; }

        public DocumentLine EndLine { get; private set; }
    }

    /// <summary>A block of an editor's text: a zone group of the editor (none when the caret is in no group).</summary>
    public sealed class ProgramBlock
    {
        private readonly ProgramEditor m_Editor;

        public ProgramBlock(ProgramEditor _Editor, TextZoneGroup _Group)
        {
            m_Editor = _Editor;
            Group = _Group;
        }

        /// <summary>The zone group of the block (null: none).</summary>
        public TextZoneGroup Group { get; private set; }

        /// <summary>The kind of the block: None outside a group; the kind of a group is not in the source.</summary>
        public ProgramBlockTypeEnum BlockType
        {
            get
            {
                if (Group == null)
                    return ProgramBlockTypeEnum.None;
                throw new NotSupportedException("ProgramBlock.BlockType: what makes a zone group a geometry block is not in the source.");
            }
        }

        /// <summary>The first and last lines of the block's zone at that index.</summary>
        public ProgramBlockLineRange GetLineRange(int _ZoneIndex)
        {
            TextZone lZone = Group.TextZones[_ZoneIndex];
            TextDocument lDocument = lZone.Document ?? m_Editor.Document;
            return new ProgramBlockLineRange(lDocument.GetLineByOffset(lZone.AnchorSegment.Offset),
                                             lDocument.GetLineByOffset(lZone.AnchorSegment.EndOffset));
        }
    }

    /// <summary>The generic commands written to an editor: a value and a comment per command.</summary>
    public sealed class EditorGenericCommands
    {
        private readonly Dictionary<string, Tuple<string, string>> m_Commands = new Dictionary<string, Tuple<string, string>>();

        /// <summary>The commands written, by name: (value, comment).</summary>
        public IReadOnlyDictionary<string, Tuple<string, string>> Commands
        {
            get { return m_Commands; }
        }

        /// <summary>Writes the command's value and comment (replacing what the command held).</summary>
        public void SetCommand(string _Command, string _Value, string _Comment)
        {
            m_Commands[_Command] = Tuple.Create(_Value, _Comment);
        }
    }

    /// <summary>The program manager of the edition view: the program shown in the current document.</summary>
    internal sealed class ProgramManager
    {
        private static readonly ProgramManager s_Instance = new ProgramManager();

        public static ProgramManager Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The program of the current program document's selected program (null: none).</summary>
        public Obnotec.DNCLib.Part.Data.Program CurrentProgram
        {
            get
            {
                MainViewModel lMain = MainViewModel.Instance;
                ProgramDocumentBase lDocument = lMain == null ? null : lMain.GetCurrentDocumentTisisOrDefault() as ProgramDocumentBase;
                return lDocument?.SelectedProgramViewModel?.Program;
            }
        }
    }

    internal static class EditionViewNames
    {
        private static readonly ConditionalWeakTable<ProgramEditor, EditorGenericCommands> s_GenericCommands = new ConditionalWeakTable<ProgramEditor, EditorGenericCommands>();
        private static readonly ConditionalWeakTable<TextZone, StrongBox<bool>> s_SelectedZones = new ConditionalWeakTable<TextZone, StrongBox<bool>>();

        extension(ProgramEditor _Editor)
        {
            /// <summary>The generic commands written to the editor.</summary>
            public EditorGenericCommands GenericCommands
            {
                get { return s_GenericCommands.GetValue(_Editor, _Key => new EditorGenericCommands()); }
            }

            /// <summary>The block the caret is in: the editor's zone group holding the caret's offset.</summary>
            public ProgramBlock SelectedBlock
            {
                get
                {
                    int lOffset = _Editor.Caret == null ? -1 : _Editor.Caret.Offset;
                    TextZoneGroup lGroup = lOffset < 0 || _Editor.TextZoneGroups == null ? null :
                        _Editor.TextZoneGroups.FirstOrDefault(_Group => _Group.TextZones.Any(_Zone => _Zone.AnchorSegment != null
                            && _Zone.AnchorSegment.Offset <= lOffset && lOffset <= _Zone.AnchorSegment.EndOffset));
                    return new ProgramBlock(_Editor, lGroup);
                }
            }
        }

        extension(TextZoneGroup _Group)
        {
            /// <summary>The zone of the group named so (null: none).</summary>
            public TextZone GetChildByAttribute(string _Attribute)
            {
                return _Group.GeTextZoneByName(_Attribute);
            }
        }

        extension(TextZone _Zone)
        {
            /// <summary>Whether the zone is selected (false until it is selected).</summary>
            public bool IsSelected()
            {
                StrongBox<bool> lSelected;
                return s_SelectedZones.TryGetValue(_Zone, out lSelected) && lSelected.Value;
            }

            /// <summary>Selects or deselects the zone.</summary>
            public void SetSelected(bool _IsSelected)
            {
                s_SelectedZones.GetOrCreateValue(_Zone).Value = _IsSelected;
            }

            /// <summary>The zone's name and its text.</summary>
            public Tuple<string, string> GetPropertyValues()
            {
                return Tuple.Create(_Zone.Name, _Zone.Text);
            }
        }

        extension(Operation _Operation)
        {
            /// <summary>Whether the operation opens the block (what makes an operation an opening one is not in the sources).</summary>
            public bool IsOpening
            {
                get { throw new NotSupportedException("Operation.IsOpening: what makes an operation an opening one is not in the source."); }
            }
        }

        extension(System.Windows.Application _Application)
        {
            /// <summary>The machine of the application: the one last selected in the monitor (null: none).</summary>
            public TRIMachine GetMachine()
            {
                MainViewModel lMain = MainViewModel.Instance;
                return lMain == null ? null : lMain.LastSelectedMachineMonitor;
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private TRIMachine m_ProgramsMachine;

        /// <summary>The machine the document's programs were last updated for (null: none).</summary>
        public TRIMachine ProgramsMachine
        {
            get { return m_ProgramsMachine; }
        }

        /// <summary>The document's programs are now those for the machine (the analysis the caller posted runs on them).</summary>
        public void UpdateMachinePrograms(TRIMachine _Machine)
        {
            m_ProgramsMachine = _Machine;
            OnPropertyChanged(nameof(ProgramsMachine));
        }

        /// <summary>Refreshes the document for the program: its total time is taken again from the program's computed times.</summary>
        public void UpdateProgram(Obnotec.DNCLib.Part.Data.Program _Program)
        {
            if (_Program == null)
                return;
            Obnotec.TISIS.Document.ViewModel.ProgramViewModel lViewModel = ProgramViewModels.FirstOrDefault(_ViewModel => _ViewModel.Program == _Program);
            if (lViewModel != null)
                UpdateProcessTimeFromProgramViewModel(lViewModel);
        }
    }
}

namespace Obnotec.TISIS.CAM.Bridge
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.CAM.Bridge.Configuration;
    using Obnotec.TISIS.CAM.Bridge.Launcher;
    using Obnotec.TISIS.CAM.Bridge.Result;
    using Obnotec.TISIS.Views.EditionView;

    /// <summary>The CAM bridge with the program's default launcher.</summary>
    internal static class MastercamDefaultBridge
    {
        /// <summary>
        /// Runs the launcher on the project's configuration: the functions the editor's interpreter
        /// gave for its channel, and as operations to edit those the zones were made for (none
        /// without zones). The program, language, flags and the sixth argument are passed by the
        /// edition view; nothing in the source says what they change, so they are not read.
        /// </summary>
        public static MastercamSwissOutput GetMastercamSwiss(Obnotec.TISIS.CAM.Project.CAMProject _Project,
                                                             ProgramChannel _Program,
                                                             string _Language,
                                                             bool _Flag1,
                                                             ProgramEditor _Editor,
                                                             object _Argument6,
                                                             IList<TextZone> _TextZones,
                                                             bool _Flag2)
        {
            var lFunctions = new Dictionary<int, IList<IFunction>>();
            if (_Editor != null && _Editor.Channel != null)
                lFunctions.Add(_Editor.Channel.Number, _Editor.Interpreter.Results.Select(_Result => _Result.Function).ToList());

            IList<int> lOperationsToEdit = _TextZones == null ? null : _TextZones.Select(SessionEditor.GetOperationId).Distinct().ToList();

            MastercamSwissConfig lConfiguration = new MastercamSwissConfig(_Project, lFunctions, null, lOperationsToEdit, null);
            return MastercamSwissLauncher.MastercamSwissLauncherInstance.Run(lConfiguration);
        }
    }
}
