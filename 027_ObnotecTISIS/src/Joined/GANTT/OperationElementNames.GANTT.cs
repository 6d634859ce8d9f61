// The names the gantt's operation element and popup read tools, channels,
// parts and operations by, joined to the declared members.
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    internal static class OperationElementNames
    {
        extension(Tool _Tool)
        {
            /// <summary>The tool's number (<see cref="Tool.ToolNumber"/>).</summary>
            public int no => _Tool.ToolNumber;

            /// <summary>The tool's place on the machine (<see cref="Tool.ToolPosition"/>).</summary>
            public int locationNumber => _Tool.ToolPosition;
        }

        extension(ProgramChannel _Channel)
        {
            /// <summary>The turning unit the channel drives: its path number.</summary>
            public int TurningUnitNo => _Channel.Path;
        }

        extension(PartFile _Part)
        {
            /// <summary>The machine data of the part (its informations: machine type and subtype).</summary>
            public PartInfos Machine => _Part.Informations;
        }

        extension(PartInfos _Infos)
        {
            /// <summary>The version (subtype) of the part's machine.</summary>
            public EnumMachineSubtype MachineVersion => _Infos.MachineSubtype;
        }

        extension(EnumOperationIcon _Icon)
        {
            /// <summary>The id of the operation kind (its value).</summary>
            public int Id => (int)_Icon;
        }

        extension(Operation _Operation)
        {
            /// <summary>The text of the program the operation is taken from (the editor's text); null without an editor.</summary>
            public string GetSourceProgram(ProgramEditor _Editor)
            {
                return _Editor?.Document?.Text;
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    /// <summary>
    /// The view state of an editor the gantt gives a program channel when it marks it modified:
    /// the first line shown and the zone at the caret.
    /// </summary>
    public sealed class GanttEditorViewState
    {
        public GanttEditorViewState(int _FirstVisibleLine, ISOTextEditor.Data.ProgramZone _CurrentZone)
        {
            FirstVisibleLine = _FirstVisibleLine;
            CurrentZone = _CurrentZone;
        }

        public int FirstVisibleLine { get; }

        public ISOTextEditor.Data.ProgramZone CurrentZone { get; }
    }

    internal static class OperationElementEditorNames
    {
        extension(ISOTextEditor.ProgramEditor _Editor)
        {
            /// <summary>The editor's view state: the first line shown and the zone at the caret.</summary>
            public GanttEditorViewState GetViewState(int _FirstVisibleLine, ISOTextEditor.Data.ProgramZone _CurrentZone)
            {
                return new GanttEditorViewState(_FirstVisibleLine, _CurrentZone);
            }
        }

        extension(ISOTextEditor.ProgramEditor.SynchronizedStep _Step)
        {
            /// <summary>Whether the step belongs to the main (master) loop (<see cref="ISOTextEditor.ProgramEditor.SynchronizedStep.IsInMainLoop"/>).</summary>
            public bool IsMasterStep => _Step.IsInMainLoop;

            /// <summary>The number of the line the step starts on (0: not placed).</summary>
            public int LineNumber => _Step.StartLine == null ? 0 : _Step.StartLine.Line;
        }

        extension(Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            /// <summary>The tool's description (its name).</summary>
            public string ToolInfo => _Tool.Name;

            /// <summary>The picture of the tool's article from the installed support packages (null: none).</summary>
            public byte[] Image => _Tool.ParentToolArticle == null ? null : global::Obnotec.TISIS.Package.Package.Instance.TisisService.ToolManagerService.GetToolImageByToolId(_Tool.ParentToolArticle.Number);
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    /// <summary>The markers drawn at both ends of an operation on the gantt.</summary>
    internal static class MarkerElement
    {
        /// <summary>Width of an operation's end marker (hidden value).</summary>
        public static double OperationMarkerWidth
        {
            get { throw new System.NotSupportedException("The operation marker width is not available."); }
        }
    }

    internal static class OperationElementRangeNames
    {
        extension(ISOTextEditor.Data.TextZone _Zone)
        {
            /// <summary>Offset of the zone's first character (-1: not placed).</summary>
            public int StartOffset => _Zone.AnchorSegment == null ? -1 : _Zone.AnchorSegment.Offset;
        }

        extension(int _Value)
        {
            /// <summary>Whether the value lies in the range of <paramref name="_Length"/> from <paramref name="_Start"/> (both ends included).</summary>
            public bool IsInRange(int _Start, int _Length)
            {
                return _Value >= _Start && _Value <= _Start + _Length;
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    using System.Collections.Generic;
    using System.Linq;
    using ISOTextEditor.Synchronizer.MultiChannel;

    internal static class OperationElementSynchronizationNames
    {
        extension(Obnotec.TISIS.Database.MachineBase _Machine)
        {
            /// <summary>The powers of the machine's units (<see cref="Obnotec.TISIS.Database.MachineBase.MachinePowers"/>).</summary>
            public Obnotec.TISIS.Database.MachinePower.MachinePowers Powers => _Machine.MachinePowers;
        }

        extension(ICSharpCode.AvalonEdit.Document.DocumentLine _Line)
        {
            /// <summary>Length of the line's text, line break excluded (Length).</summary>
            public int TextLength => _Line.Length;
        }

        extension(SynchronizationBase _Synchronization)
        {
            /// <summary>
            /// The groups of linked synchronizations reachable from this one along the channels
            /// (Previous/Next) and the links: each synchronization with the ones it is linked with,
            /// each group once.
            /// </summary>
            public List<List<SynchronizationBase>> GetLinkedGroups()
            {
                var groups = new List<List<SynchronizationBase>>();
                var visited = new HashSet<SynchronizationBase>();
                var pending = new Stack<SynchronizationBase>();
                pending.Push(_Synchronization);
                while (pending.Count > 0)
                {
                    SynchronizationBase current = pending.Pop();
                    if (current == null || !visited.Add(current))
                        continue;
                    List<SynchronizationBase> linked = (current.LinkedSynchronizations ?? new List<SynchronizationBase>()).Where(_Item => _Item != null).Distinct().ToList();
                    if (!linked.Contains(current))
                        linked.Insert(0, current);
                    if (!groups.Any(_Group => _Group.Contains(current)))
                        groups.Add(linked);
                    pending.Push(current.Next);
                    pending.Push(current.Previous);
                    foreach (SynchronizationBase item in linked)
                        pending.Push(item);
                }
                return groups;
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    using System.Runtime.CompilerServices;
    using ISOTextEditor;
    using ISOTextEditor.Data;

    /// <summary>A selection of an editor's text: its start offset and length.</summary>
    public sealed class EditorSelection
    {
        /// <summary>No text selected.</summary>
        public static readonly EditorSelection Empty = new EditorSelection(0, 0);

        public EditorSelection(int _Start, int _Length)
        {
            Start = _Start;
            Length = _Length;
        }

        public int Start { get; }

        public int Length { get; }
    }

    internal static class EditorSelectionNames
    {
        /// <summary>The zone each editor's selection was saved on before a move.</summary>
        private static readonly ConditionalWeakTable<ProgramEditor, StrongBox<ProgramZone>> s_SavedSelections = new ConditionalWeakTable<ProgramEditor, StrongBox<ProgramZone>>();

        extension(ProgramEditor _Editor)
        {
            /// <summary>Keeps the zone the selection stands on (null: none) before the text is changed.</summary>
            public void SaveSelection(ProgramZone _Zone)
            {
                s_SavedSelections.GetValue(_Editor, _Key => new StrongBox<ProgramZone>()).Value = _Zone;
            }

            /// <summary>The zone saved by <see cref="SaveSelection"/> (null: none).</summary>
            public ProgramZone SavedSelection => s_SavedSelections.TryGetValue(_Editor, out StrongBox<ProgramZone> box) ? box.Value : null;

            /// <summary>Selects the given part of the editor's text.</summary>
            public void SetSelection(EditorSelection _Selection)
            {
                _Editor.TextEditor?.Select(_Selection.Start, _Selection.Length);
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    using System.Collections.Generic;
    using System.Linq;
    using ICSharpCode.AvalonEdit.Document;
    using ISOTextEditor;

    internal static class CommentLineNames
    {
        /// <summary>Whether the line holds only a comment: its text, blanks aside, stands between "(" and ")".</summary>
        private static bool IsCommentLine(TextDocument _Document, DocumentLine _Line)
        {
            string text = _Document.GetText(_Line.Offset, _Line.Length).Trim();
            return text.StartsWith("(") && text.EndsWith(")");
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>Numbers (1-based) of the editor's lines that hold only a comment.</summary>
            public List<int> CommentLineNumbers
            {
                get
                {
                    TextDocument document = _Editor.Document;
                    if (document == null)
                        return new List<int>();
                    return document.Lines.Where(_Line => IsCommentLine(document, _Line)).Select(_Line => _Line.LineNumber).ToList();
                }
            }

            /// <summary>Positions in <see cref="ProgramEditor.Zones"/> of the zones whose lines all hold only a comment.</summary>
            public List<int> CommentZoneIndexes
            {
                get
                {
                    var indexes = new List<int>();
                    TextDocument document = _Editor.Document;
                    if (document == null)
                        return indexes;
                    for (int index = 0; index < _Editor.Zones.Count; index++)
                    {
                        ISOTextEditor.Data.ProgramZone zone = _Editor.Zones.GetZone(index);
                        bool allComments = true;
                        for (int line = zone.StartLine; line <= zone.EndLine && allComments; line++)
                        {
                            allComments = IsCommentLine(document, document.GetLineByNumber(line));
                        }
                        if (allComments)
                            indexes.Add(index);
                    }
                    return indexes;
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    using Obnotec.DNCLib.Part.Data;

    internal static class ProgramChannelPathOperators
    {
        extension(ProgramChannel)
        {
            /// <summary>Whether the channel is the one of the given path (a library operation's Channel is its path number).</summary>
            public static bool operator ==(ProgramChannel _Channel, int _Path)
            {
                return _Channel is not null && _Channel.Path == _Path;
            }

            public static bool operator !=(ProgramChannel _Channel, int _Path)
            {
                return !(_Channel == _Path);
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    /// <summary>The application limits the gantt's operation elements read.</summary>
    internal static class MainApplication
    {
        /// <summary>The highest number of operations of a program (hidden value).</summary>
        public static int MaxOperations
        {
            get { throw new System.NotSupportedException("The highest number of operations is not available."); }
        }
    }
}
