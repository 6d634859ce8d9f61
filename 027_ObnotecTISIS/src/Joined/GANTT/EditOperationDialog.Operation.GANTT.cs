using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS
{
    public partial class App
    {
        /// <summary>The program is a debug build (<see cref="MainViewModel.IsDebugVersion"/>): the edit dialog shows its debug button.</summary>
        public static bool EVecoDebugVersion => MainViewModel.Instance != null && MainViewModel.Instance.IsDebugVersion;
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public partial class EditOperationDialog
    {
        /// <summary>The machine of the edited operation's project.</summary>
        public MachineBase Machine { get; set; }

        /// <summary>The title text the dialog starts with: the operation's title (as the dialog's older version takes it).</summary>
        private static string IsOperationNumberZero(Operation _Operation)
        {
            return _Operation.Title;
        }
    }

    /// <summary>The lines of an operation in its channel's text, as the edit dialog selects them.</summary>
    public sealed class OperationLineRange
    {
        private readonly Operation m_Operation;

        public OperationLineRange(Operation _Operation)
        {
            m_Operation = _Operation;
        }

        /// <summary>Number (1-based) of the line the operation starts on.</summary>
        public int StartLineNumber => m_Operation.FirstBlockID;

        /// <summary>Number (1-based) of the line the operation ends on.</summary>
        public int EndLineNumber => m_Operation.LastBlockID;
    }

    // The edit dialog's names for an operation's lines.
    internal static class EditOperationNames
    {
        extension(Operation _Operation)
        {
            /// <summary>Number (1-based) of the line the operation starts on (<see cref="Operation.FirstBlockID"/>).</summary>
            public int HeadZ => _Operation.FirstBlockID;

            /// <summary>The operation's line range.</summary>
            public OperationLineRange OperationProperties => new OperationLineRange(_Operation);

            /// <summary>The operation's title text, shown between the two "%" lines of the edited block (<see cref="Operation.Title"/>).</summary>
            public string OperationMachiningParameters => _Operation.Title;
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using ISOTextEditor;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

    public partial class EditOperationDialog
    {
        // Elements of the dialog's layout (set when the layout is loaded, like contentPresenter and plotControl).
        internal FrameworkElement EditorHost;
        internal ToggleButton ButtonTrajectoriesActive;
        internal FrameworkElement ToolInfoControl;

        /// <summary>The movements of the trajectory (<see cref="TrajectoryMovements"/>), as the refresh stores them.</summary>
        private System.Collections.ObjectModel.ObservableCollection<Movement> all_Movements
        {
            get { return TrajectoryMovements; }
            set { TrajectoryMovements = value; }
        }

        /// <summary>Each movement with its time (<see cref="MovementsAndTimes"/>), as the refresh stores them.</summary>
        private System.Collections.ObjectModel.ObservableCollection<System.Tuple<Movement, double>> all_MovementsSegments
        {
            get { return MovementsAndTimes; }
            set { MovementsAndTimes = value; }
        }
    }

    public partial class EditOperationTextEditor
    {
        /// <summary>The text editor the renderers are attached to: this editor.</summary>
        private ICSharpCode.AvalonEdit.TextEditor textEditor => this;

        /// <summary>The settings the editor's renderers draw with (<see cref="SingleChannelISOEditorBase.Settings"/>).</summary>
        private ISOTextEditor.Settings.TextEditorSettings GetRendererSettings()
        {
            return Settings;
        }

        /// <summary>Redraws the editor so it shows the program text as it is now.</summary>
        private void RefreshSelValEditor()
        {
            RefreshView();
        }

        /// <summary>
        /// Selects the blocks (lines) from the given block to the one the given number of blocks
        /// further (<see cref="SingleChannelISOEditorBase.SelectText"/>).
        /// </summary>
        public void SelectBlocks(int _StartBlock, int _BlockCount)
        {
            SelectText(_StartBlock, _StartBlock + _BlockCount);
        }
    }

    // The program editor's renderers: a background renderer of the editor's program, drawn in its text view.
    internal static class ProgramEditorRendererNames
    {
        extension(ProgramEditor _Editor)
        {
            /// <summary>Creates a background renderer of the program editor with the settings and adds it to the editor's text view.</summary>
            public T AddRenderer<T>(ISOTextEditor.Settings.TextEditorSettings _Settings) where T : ICSharpCode.AvalonEdit.Rendering.IBackgroundRenderer
            {
                T renderer = (T)System.Activator.CreateInstance(typeof(T), _Editor, _Settings);
                _Editor.TextEditor?.TextArea.TextView.BackgroundRenderers.Add(renderer);
                return renderer;
            }
        }
    }

    // The edit dialog's names for a movement's block and plane and an action's time.
    internal static class EditOperationMovementNames
    {
        extension(Movement _Movement)
        {
            /// <summary>The program block (NC line) the movement comes from (<see cref="Movement.NcLine"/>).</summary>
            public int BlockIndex => _Movement.NcLine;

            /// <summary>The plane the movement is interpolated in (<see cref="Movement.InterpolationPlane"/>).</summary>
            public Obnotec.ISIS.ISOAnalyzer.Data.EnumISOPlane Plane => _Movement.InterpolationPlane;
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep _Step)
        {
            /// <summary>Number of the synchronized step, as operations name theirs (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep.StepIndex"/>).</summary>
            public int StepNumber => _Step.StepIndex;
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _Axis)
        {
            /// <summary>The key of the axis in a channel's axes: its name.</summary>
            public string ID => _Axis.Name;
        }

        extension(Obnotec.DNCLib.Part.Data.ProgramChannel _Channel)
        {
            /// <summary>Whether the block (line, 1-based) of the channel's text holds nothing but blanks.</summary>
            public bool IsBlockEmpty(int _LineNumber)
            {
                string[] lines = (_Channel.ISOCode ?? string.Empty).Split('\n');
                return _LineNumber >= 1 && _LineNumber <= lines.Length && string.IsNullOrWhiteSpace(lines[_LineNumber - 1]);
            }
        }

        extension(Movement _Movement)
        {
            /// <summary>All the axis segments of the movement: its axis segments and its additional axes' segments.</summary>
            public System.Collections.Generic.IEnumerable<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment> AllAxisSegments
                => System.Linq.Enumerable.Concat(
                    _Movement.AxisSegments ?? new System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment>(),
                    _Movement.AdditionalAxis ?? new System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment>());
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _Axis)
        {
            /// <summary>The axis's label: its name.</summary>
            public string Label => _Axis.Name;

            /// <summary>The kind of axis (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis.Type"/>).</summary>
            public Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType AxisType => _Axis.Type;
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment _Segment)
        {
            /// <summary>The feed of the axis on the segment (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment.AxisSpeed"/>).</summary>
            public double Feed => _Segment.AxisSpeed;
        }

        extension(ISOPlot2D.ISOPlotControl _Plot)
        {
            /// <summary>The channel whose machine the plot draws the operation on (<see cref="ISOPlot2D.ISOPlotControl.MachineChannel"/>).</summary>
            public Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel Operation
            {
                get { return _Plot.MachineChannel; }
                set { _Plot.MachineChannel = value; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.GraphicPlane _Plane)
        {
            /// <summary>Makes the plane of the given horizontal and vertical axes (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.GraphicPlane.SetPlane"/>).</summary>
            public void ApplyAxisDirection(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _HorizontalAxis, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _VerticalAxis)
            {
                _Plane.SetPlane(_HorizontalAxis, _VerticalAxis);
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>The action's time in seconds (<see cref="MachineAction.Duration"/>).</summary>
            public double TimeInSec => _Action.Duration;
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>The edit dialog's name for the kinds of axis it tells apart (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType"/>).</summary>
    internal static class AxisType
    {
        internal const Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType Rotary = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType.Rotary;
    }
}
