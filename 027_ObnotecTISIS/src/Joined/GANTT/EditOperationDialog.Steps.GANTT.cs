// The operation edit dialog's model of the analysed steps of the edited channel
// (the steps, their lines, actions and axes, the interpreter results of the channel), the plane and
// coordinate marks the plot draws a step in, the movement's segments in the plot plane, the
// operation selected in the gantt with its header line, the tool tooltip's names for the tool set
// functions, and the G920 window's machine state (axes and material spindle of a channel).
using System;
using System.Collections.Generic;
using System.Linq;
using ISOPlot2D;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions.Tool;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>The analysis of a program channel: the last analysis of the open editor that shows it.</summary>
    internal static class ChannelAnalysis
    {
        /// <summary>The last analysis of the channel (null: no open editor shows the channel or it was not analysed).</summary>
        internal static ISOTextEditor.Data.IsoAnalyzerResult Of(ProgramChannel _Channel)
        {
            MainViewModel main = MainViewModel.Instance;
            if (_Channel == null || main == null || main.Documents == null)
                return null;
            return main.Documents.OfType<ProgramDocumentBase>()
                .Where(_Document => _Document.Content != null && _Document.Content.ProgramEditors != null)
                .SelectMany(_Document => _Document.Content.ProgramEditors)
                .Where(_Editor => ReferenceEquals(_Editor.ProgramChannel, _Channel) && _Editor.IsoAnalyzerResult != null)
                .Select(_Editor => _Editor.IsoAnalyzerResult)
                .FirstOrDefault();
        }
    }

    /// <summary>The time span a program line runs over.</summary>
    public sealed class ProgramLineTiming
    {
        public ProgramLineTiming(double _Start, double _End)
        {
            Start = _Start;
            End = _End;
        }

        public double Start { get; }

        public double End { get; }
    }

    /// <summary>The program line a machine action comes from: its number and the time it runs over.</summary>
    public sealed class ActionProgramLine
    {
        public ActionProgramLine(int _LineNumber, ProgramLineTiming _Timing)
        {
            LineNumber = _LineNumber;
            Timing = _Timing;
        }

        public int LineNumber { get; }

        public ProgramLineTiming Timing { get; }
    }

    /// <summary>
    /// A movement drawn in the plot plane: the movement's segment of the plane's horizontal (X) axis and
    /// of its vertical (Y) axis, each shown active or not.
    /// </summary>
    public sealed class AxisMovementSegment
    {
        private readonly AxisSegment m_XSegment;
        private readonly AxisSegment m_YSegment;

        public AxisMovementSegment(Movement _Movement, AxisSegment _XSegment, AxisSegment _YSegment)
        {
            Movement = _Movement;
            m_XSegment = _XSegment;
            m_YSegment = _YSegment;
        }

        public Movement Movement { get; }

        public bool IsXActive { get; private set; }

        public bool IsYActive { get; private set; }

        /// <summary>The axis of the horizontal segment (null: the movement has none).</summary>
        public Axis GetRelatedXAxis() => m_XSegment?.Axis;

        /// <summary>The axis of the vertical segment (null: the movement has none).</summary>
        public Axis GetRelatedYAxis() => m_YSegment?.Axis;

        public void SetXActif(bool _Active) { IsXActive = _Active; }

        public void SetYActif(bool _Active) { IsYActive = _Active; }
    }

    /// <summary>The directions of the horizontal and vertical axes of the planes the dialog draws in.</summary>
    internal static class PlaneDirections
    {
        internal static bool TryGet(EnumISOPlane _Plane, out EnumAxisDirection _First, out EnumAxisDirection _Second)
        {
            switch (_Plane)
            {
                case EnumISOPlane.XY: _First = EnumAxisDirection.X; _Second = EnumAxisDirection.Y; return true;
                case EnumISOPlane.ZX: _First = EnumAxisDirection.Z; _Second = EnumAxisDirection.X; return true;
                case EnumISOPlane.XZ: _First = EnumAxisDirection.X; _Second = EnumAxisDirection.Z; return true;
                case EnumISOPlane.YZ: _First = EnumAxisDirection.Y; _Second = EnumAxisDirection.Z; return true;
                case EnumISOPlane.ZY: _First = EnumAxisDirection.Z; _Second = EnumAxisDirection.Y; return true;
                case EnumISOPlane.YX: _First = EnumAxisDirection.Y; _Second = EnumAxisDirection.X; return true;
                // The radial axis of the ZR plane is the channel's X (diameter) axis.
                case EnumISOPlane.ZR: _First = EnumAxisDirection.Z; _Second = EnumAxisDirection.X; return true;
                default: _First = EnumAxisDirection.NoDirection; _Second = EnumAxisDirection.NoDirection; return false;
            }
        }

        /// <summary>The screen directions the dialog gives the plane's axes (as its refresh sets them).</summary>
        internal static void Screen(EnumISOPlane _Plane, out bool _VerticalUp, out bool _HorizontalRight)
        {
            switch (_Plane)
            {
                case EnumISOPlane.ZX: case EnumISOPlane.ZR: _HorizontalRight = true; _VerticalUp = true; break;
                case EnumISOPlane.XZ: _HorizontalRight = false; _VerticalUp = true; break;
                case EnumISOPlane.XY: _HorizontalRight = false; _VerticalUp = false; break;
                case EnumISOPlane.ZY: _HorizontalRight = false; _VerticalUp = true; break;
                case EnumISOPlane.YZ: _HorizontalRight = true; _VerticalUp = true; break;
                case EnumISOPlane.YX: _HorizontalRight = true; _VerticalUp = false; break;
                default: _HorizontalRight = false; _VerticalUp = false; break;
            }
        }
    }

    /// <summary>The tool numbers of an article: equal to a tool number when one of its tools has that number.</summary>
    public sealed class ArticleToolNumbers
    {
        private readonly ToolArticle m_Article;

        public ArticleToolNumbers(ToolArticle _Article)
        {
            m_Article = _Article;
        }

        public bool Contains(int _ToolNumber) => m_Article?.Tools != null && m_Article.Tools.Any(_Tool => _Tool.ToolNumber == _ToolNumber);

        public static bool operator ==(ArticleToolNumbers _Numbers, int _ToolNumber) => _Numbers is not null && _Numbers.Contains(_ToolNumber);

        public static bool operator !=(ArticleToolNumbers _Numbers, int _ToolNumber) => !(_Numbers == _ToolNumber);

        public override bool Equals(object _Other) => ReferenceEquals(this, _Other);

        public override int GetHashCode() => m_Article?.GetHashCode() ?? 0;
    }

    internal static class EditOperationStepNames
    {
        extension(ProgramChannel _Channel)
        {
            /// <summary>The analysed synchronization steps of the channel (<see cref="ISOTextEditor.Data.IsoAnalyzerResult.ISOSynchroSteps"/>; empty: not analysed).</summary>
            public List<ISOSynchroStep> SynchronizationSteps => ChannelAnalysis.Of(_Channel)?.ISOSynchroSteps ?? new List<ISOSynchroStep>();

            /// <summary>The interpreter's results of the channel (<see cref="ISOTextEditor.Data.IsoAnalyzerResult.InterpreterResults"/>; empty: not analysed).</summary>
            public List<IInterpreterResult> InterpreterResults => ChannelAnalysis.Of(_Channel)?.InterpreterResults ?? new List<IInterpreterResult>();
        }

        extension(ISOSynchroStep _Step)
        {
            /// <summary>The line of the analysed program the step starts on (<see cref="ISOSynchroStep.FirstLine"/>).</summary>
            public int IndexOfAnalysedProgramLine => _Step.FirstLine;

            /// <summary>All the machine actions of the step (<see cref="ISOSynchroStep.MachineActions"/>).</summary>
            public IEnumerable<MachineAction> AllMachineActions => (IEnumerable<MachineAction>)_Step.MachineActions ?? Enumerable.Empty<MachineAction>();

            /// <summary>The axes the step uses (<see cref="ISOSynchroStep.UsedAxes"/>).</summary>
            public IEnumerable<Axis> ActiveAxes => (IEnumerable<Axis>)_Step.UsedAxes ?? Enumerable.Empty<Axis>();
        }

        extension(ProgramEditor.SynchronizedStep _Step)
        {
            /// <summary>The line of the analysed program the editor's step starts on (its analysed step's <see cref="ISOSynchroStep.FirstLine"/>).</summary>
            public int IndexOfAnalysedProgramLine => _Step.ISOSynchroStep?.FirstLine ?? 0;
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>The machine state the editor's channel is analysed on: the channel of the analysis's machine definition.</summary>
            public EditorMachineState MachineState => new EditorMachineState(_Editor);
        }

        extension(MachineAction _Action)
        {
            /// <summary>
            /// The program line the action comes from (its function's block line) and the time the
            /// action runs over on that line (<see cref="MachineAction.StartTime"/> to its end).
            /// </summary>
            public ActionProgramLine ProgramLine => new ActionProgramLine(_Action.Function?.Block?.Line ?? 0, new ProgramLineTiming(_Action.StartTime, _Action.StartTime + _Action.Duration));
        }

        extension(ParallelMachineActions _Parallel)
        {
            /// <summary>The actions run together (<see cref="ParallelMachineActions.MachineActions"/>).</summary>
            public List<MachineAction> Actions => _Parallel.MachineActions ?? new List<MachineAction>();
        }

        extension(Movement _Movement)
        {
            /// <summary>The movement in its interpolation plane: its segments of the plane's horizontal and vertical axes.</summary>
            public IEnumerable<AxisMovementSegment> GetAxisMovementSegment()
            {
                IList<AxisSegment> segments = _Movement.AxisSegments ?? new List<AxisSegment>();
                AxisSegment xSegment = null;
                AxisSegment ySegment = null;
                if (PlaneDirections.TryGet(_Movement.InterpolationPlane, out EnumAxisDirection first, out EnumAxisDirection second))
                {
                    xSegment = segments.FirstOrDefault(_Segment => _Segment.Axis != null && _Segment.Axis.Direction == first);
                    ySegment = segments.FirstOrDefault(_Segment => _Segment.Axis != null && _Segment.Axis.Direction == second);
                }
                if (xSegment == null && ySegment == null)
                    return Enumerable.Empty<AxisMovementSegment>();
                return new[] { new AxisMovementSegment(_Movement, xSegment, ySegment) };
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>The axis stands on the machine's control (<see cref="Axis.IsActive"/>); false for no axis.</summary>
            public bool IsAppliedOnControl => _Axis != null && _Axis.IsActive;
        }

        extension(ISOPlotControl)
        {
            /// <summary>
            /// The plane to draw a step in: the given plane when the channel has both its axes, else
            /// the first of ZX, XZ, XY, ZY, YZ, YX the channel has both axes of (None: none). The
            /// coordinate marks follow the screen directions of the plane's axes: up when the
            /// vertical axis points up, right when the horizontal one points right, bottom-left when
            /// both do (the origin stands at the bottom left).
            /// </summary>
            public static EnumISOPlane GetBestGraphicPlane(EnumISOPlane _Plane, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel _Channel, ref bool _CoordinatesUp, ref bool _CoordinatesRight, ref bool _CoordinatesBottomLeft)
            {
                EnumISOPlane plane = EnumISOPlane.None;
                EnumISOPlane[] candidates = { _Plane, EnumISOPlane.ZX, EnumISOPlane.XZ, EnumISOPlane.XY, EnumISOPlane.ZY, EnumISOPlane.YZ, EnumISOPlane.YX };
                foreach (EnumISOPlane candidate in candidates)
                {
                    if (PlaneDirections.TryGet(candidate, out EnumAxisDirection first, out EnumAxisDirection second)
                        && _Channel?.Axes != null
                        && _Channel.Axes.Values.Any(_Axis => _Axis.Direction == first)
                        && _Channel.Axes.Values.Any(_Axis => _Axis.Direction == second))
                    {
                        plane = candidate;
                        break;
                    }
                }
                PlaneDirections.Screen(plane, out bool up, out bool right);
                _CoordinatesUp = plane != EnumISOPlane.None && up;
                _CoordinatesRight = plane != EnumISOPlane.None && right;
                _CoordinatesBottomLeft = plane != EnumISOPlane.None && up && right;
                return plane;
            }
        }

        extension(ISOPlotControl _Plot)
        {
            /// <summary>With the trajectories switched on, the plot draws the programmed trajectory of its movements again; switched off, it ends its highlight.</summary>
            public void Synchronize(bool _TrajectoriesActive)
            {
                if (_TrajectoriesActive)
                    _Plot.DisplayProgrammedTrajectory();
                else
                    _Plot.ClearMovementsHighlight();
            }
        }

        extension(global::TISIS.Generator.Data.AxisPosition _Position)
        {
            /// <summary>The axis's absolute speed at the position: the generator keeps no speed at its positions.</summary>
            public double AbsoluteSpeed
            {
                get { throw new NotSupportedException("The axis speed at a generated position is not kept by the generator."); }
            }
        }

        extension(Operation _Operation)
        {
            /// <summary>The text of the operation's first line (its header) in the channel's text.</summary>
            public string OperationLine
            {
                get
                {
                    string code = _Operation.ProgramChannel?.ISOCode ?? string.Empty;
                    int start = Math.Max(0, Math.Min(_Operation.StartOffset, code.Length));
                    int end = code.IndexOfAny(new[] { '\r', '\n' }, start);
                    return code.Substring(start, (end < 0 ? code.Length : end) - start);
                }
            }
        }

        extension(IToolSetFunction _Function)
        {
            /// <summary>The command the function stands on (null: no code element).</summary>
            public ISOAnalyzerErrorSource Source => _Function.CodeElement == null ? null : new ISOAnalyzerErrorSource(_Function.CodeElement);

            /// <summary>The range of the function's block in the text (null: no block).</summary>
            public ISOAnalyzerCADError CADError => _Function.Block == null ? null : new ISOAnalyzerCADError(_Function.Block.StartOffset, _Function.Block.EndOffset);

            /// <summary>The number of the tool the function sets (-1: none).</summary>
            public int ToolName => _Function.ToolNumber?.Value ?? -1;

            /// <summary>The number of the tool the function sets (-1: none).</summary>
            public int Tool => _Function.ToolNumber?.Value ?? -1;

            /// <summary>The geometry (corrector) number the function sets (null: none).</summary>
            public int? Channel => _Function.GeometryNumber == null ? null : _Function.GeometryNumber.Value;
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The numbers of the article's tools, as a tool set function's tool number is matched with.</summary>
            public ArticleToolNumbers ArticleNumber => new ArticleToolNumbers(_Article);
        }

        extension(Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            /// <summary>The tool's number (<see cref="Obnotec.DNCLib.Part.Data.Tool.ToolNumber"/>).</summary>
            public int ToolName => _Tool.ToolNumber;

            /// <summary>The tool's geometries (<see cref="Obnotec.DNCLib.Part.Data.Tool.Geometries"/>).</summary>
            public IList<Obnotec.DNCLib.Part.Data.Geometry> ListGeometry => _Tool.Geometries;
        }

        extension(Obnotec.DNCLib.Part.Data.Geometry _Geometry)
        {
            /// <summary>The geometry's number (<see cref="Obnotec.DNCLib.Part.Data.Geometry.GeometryNumber"/>).</summary>
            public int ID => _Geometry.GeometryNumber;

            /// <summary>Whether the geometry is the tool's active one: no geometry flag says it.</summary>
            public bool Active
            {
                get { throw new NotSupportedException("Which geometry of a tool is the active one is not kept."); }
            }
        }
    }

    /// <summary>The machine state an editor's channel is analysed on.</summary>
    public sealed class EditorMachineState
    {
        private readonly ProgramEditor m_Editor;

        public EditorMachineState(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        /// <summary>The channel of the analysis's machine definition with the editor channel's number (null: none).</summary>
        public Channel Channel
        {
            get
            {
                MachineDefinition definition = m_Editor?.IsoAnalyzerResult?.MachineDefinition;
                int path = m_Editor?.ProgramChannel?.Path ?? -1;
                if (definition?.Channels == null)
                    return null;
                return definition.Channels.TryGetValue(path, out Channel channel) ? channel : definition.Channels.Values.FirstOrDefault(_Channel => _Channel.ChannelNumber == path);
            }
        }
    }

    public partial class EditOperationDialog
    {
        /// <summary>The interpreter result made one of the machine actions the refresh collected for the current step (its function made the action).</summary>
        private bool MatchesInterpreterResult(IInterpreterResult _Result)
        {
            return _Result != null && _Result.Function != null && machineActions != null && machineActions.Any(_Action => ReferenceEquals(_Action.Function, _Result.Function));
        }

        /// <summary>The channel the refresh built (the step's axes on the editor's channel) becomes the dialog's machine channel.</summary>
        private void RefreshChannel(Channel _Channel)
        {
            MachineChannel = _Channel;
        }
    }

    /// <summary>The program (channel) index the machine's channel list starts at: channels are numbered from 1 (the main program's path).</summary>
    public enum EnumProgramIndex
    {
        MainProgram = 1
    }

    internal static class G920MachineStateNames
    {
        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>The channel's usable axes by direction (<see cref="InterpretationDataChannel.UsableAxes"/>).</summary>
            public IEnumerable<KeyValuePair<EnumAxisDirection, Tuple<int, Axis>>> CurrentAxesInfo => _Channel.UsableAxes;
        }

        extension(Dictionary<Spindle, SpindleRegister> _SpindleStates)
        {
            /// <summary>
            /// The material spindle of each channel, by channel number, among the spindles of the
            /// state (Item1: the spindle's number, Item2: the spindle; null when the channel's
            /// spindles have no material spindle).
            /// </summary>
            public Dictionary<int, Tuple<int, Spindle>> CurrentSpindlesInfo
            {
                get
                {
                    return _SpindleStates.Keys
                        .Where(_Spindle => _Spindle != null)
                        .GroupBy(_Spindle => _Spindle.PathNumber)
                        .ToDictionary(_Group => _Group.Key, _Group =>
                        {
                            Spindle material = _Group.FirstOrDefault(_Spindle => _Spindle.SpindleType == EnumSpindleType.Material);
                            return Tuple.Create(material?.Number ?? 0, material);
                        });
                }
            }
        }

        extension(Obnotec.TISIS.Database.MachineBase _Machine)
        {
            /// <summary>The material spindle of each channel of the machine, in channel order (Item1: the channel number, Item2: its material spindle).</summary>
            public List<Tuple<int, Spindle>> ChannelSpindles => _Machine.Channels.OrderBy(_Channel => _Channel.ChannelNumber).Select(_Channel => Tuple.Create(_Channel.ChannelNumber, _Channel.MaterialSpindle)).ToList();
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The operation selected in the current document's editors (the gantt marks the one holding the caret; null: none).</summary>
        public Operation SelectedOperation
        {
            get
            {
                ProgramDocumentBase document = GetCurrentDocumentTisisOrDefault() as ProgramDocumentBase;
                if (document?.Content?.ProgramEditors == null)
                    return null;
                return document.Content.ProgramEditors
                    .Where(_Editor => _Editor.ProgramChannel?.Operations != null)
                    .SelectMany(_Editor => _Editor.ProgramChannel.Operations)
                    .FirstOrDefault(_Operation => _Operation.IsSelected);
            }
        }
    }
}
