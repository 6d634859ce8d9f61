namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    using System.Windows;
    using System.Windows.Input;
    using ISOTextEditor;
    using Obnotec.TISIS.Controls.AdvancedGantt.Data;
    using System.Collections.ObjectModel;

    /// <summary>
    /// The view modes of the gantt chart.
    /// </summary>
    public enum GanttViewMode
    {
        Edition = 0,
        Machining = 1,
    }

    /// <summary>
    /// View state of the gantt chart: timeline scale, drag and drop and step display.
    /// </summary>
    public partial class GanttChart
    {
        private double pixelByMilliSeconds = 0.1;
        private double multiplier = 1;
        private int multiplierIndex;
        private bool timelineHasStaffDelayEnabled;
        private int stepCount;
        private double stepWidth;
        private double stepZoomFactor = 1;
        private GanttViewMode viewMode;

        /// <summary>
        /// Pixels drawn for one millisecond of the timeline (zoom of the timeline).
        /// </summary>
        public double PixelByMilliSeconds
        {
            get { return pixelByMilliSeconds; }
            set
            {
                pixelByMilliSeconds = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Multiplier applied to <see cref="PixelByMilliSeconds"/>; in fit-to-width mode it is the width divided by the total time.
        /// </summary>
        public double Multiplier
        {
            get { return multiplier; }
            set
            {
                multiplier = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Index of the selected multiplier; 0 is the fit-to-width mode.
        /// </summary>
        public int MultiplierIndex
        {
            get { return multiplierIndex; }
            set
            {
                multiplierIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Whether the timeline is shifted by the staff delay of the document.
        /// </summary>
        public bool TimelineHasStaffDelayEnabled
        {
            get { return timelineHasStaffDelayEnabled; }
            set
            {
                timelineHasStaffDelayEnabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Number of synchronized steps shown in the step display mode.
        /// </summary>
        public int StepCount
        {
            get { return stepCount; }
            set
            {
                stepCount = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Width of one step in the step display mode.
        /// </summary>
        public double StepWidth
        {
            get { return stepWidth; }
            set
            {
                stepWidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Zoom factor of the step display mode.
        /// </summary>
        public double StepZoomFactor
        {
            get { return stepZoomFactor; }
            set
            {
                stepZoomFactor = value;
                OnPropertyChanged();
            }
        }

        public GanttViewMode ViewMode
        {
            get { return viewMode; }
            set
            {
                viewMode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Number of rows before the first line of a step (synchronization line check).
        /// </summary>
        public int ROW_OFFSET { get; set; }

        /// <summary>
        /// Height of one bar (one channel row).
        /// </summary>
        public double BarHeight => ChannelHeight;

        /// <summary>
        /// Reticle position (ms).
        /// </summary>
        public double Position => Reticle == null ? 0 : Reticle.Position;

        public bool DragDropInProgress { get; set; }

        public bool DragDropOfLines { get; set; }

        public bool IsRedrawSuspended { get; set; }

        public bool EnableHorizontalOffset { get; set; }

        /// <summary>
        /// The line being dragged, if any.
        /// </summary>
        public GanttDraggedLine DraggedLine { get; set; }

        /// <summary>
        /// The visible part of the chart.
        /// </summary>
        public GanttViewPort ViewPort { get; } = new GanttViewPort();

        /// <summary>
        /// Cursor forced on the whole application while the gantt drags (null clears it).
        /// </summary>
        public Cursor OverrideCursor
        {
            get { return Mouse.OverrideCursor; }
            set { Mouse.OverrideCursor = value; }
        }

        /// <summary>
        /// Puts the reticle at the given time.
        /// </summary>
        public void SetReticlePosition(double _Time, bool _SetKeyboardFocus, bool _SynchronizedToExecutingLine)
        {
            SendReticleAtTime(_Time, _SetKeyboardFocus, _SynchronizedToExecutingLine);
            OnPropertyChanged(nameof(Position));
        }

        /// <summary>
        /// Moves the reticle to the given time.
        /// </summary>
        public void MoveReticle(double _Time, bool _SetKeyboardFocus, bool _SynchronizedToExecutingLine)
        {
            SetReticlePosition(_Time, _SetKeyboardFocus, _SynchronizedToExecutingLine);
        }

        /// <summary>
        /// The synchronization being inserted (the operation elements' names for <see cref="SynchronizationInsertDataData"/>).
        /// </summary>
        public Data.SynchronizationInsertData SynchronizationInsertData
        {
            get { return SynchronizationInsertDataData; }
            set { SynchronizationInsertDataData = value; }
        }

        public Data.SynchronizationInsertData DragInsertData
        {
            get { return SynchronizationInsertDataData; }
            set { SynchronizationInsertDataData = value; }
        }

        /// <summary>
        /// Whether a synchronization is being inserted.
        /// </summary>
        public bool IsSynchro => SynchronizationInsertDataData != null;

        /// <summary>
        /// Takes the changed insert data and notifies the chart's bindings.
        /// </summary>
        public void UpdateSynchronizationInsert(Data.SynchronizationInsertData _Data)
        {
            SynchronizationInsertDataData = _Data;
        }

        public void UpdateDragInsertPoint(Data.SynchronizationInsertData _Data)
        {
            UpdateSynchronizationInsert(_Data);
        }

        /// <summary>
        /// Selects the given offset in the editor.
        /// </summary>
        public void SelectOffset(ProgramEditor _Editor, int _Offset)
        {
            SendCarretAtOffset(_Editor, _Offset);
        }

        /// <summary>The editors the chart is subscribed to (set with <see cref="EditionView"/>).</summary>
        public ObservableCollection<ProgramEditor> ProgramEditors => programEditorList;

        /// <summary>The synchronization being inserted (<see cref="SynchronizationInsertDataData"/>).</summary>
        public SynchronizationInsertData InsertData
        {
            get { return SynchronizationInsertDataData; }
            set { SynchronizationInsertDataData = value; }
        }
    }

    /// <summary>
    /// A line dragged over the gantt, with its visual element.
    /// </summary>
    public class GanttDraggedLine
    {
        public FrameworkElement VisualElement { get; set; }
    }

    /// <summary>
    /// The visible part of the gantt chart.
    /// </summary>
    public class GanttViewPort
    {
        public GanttViewPortOffset HorizontalOffset { get; } = new GanttViewPortOffset();
    }

    /// <summary>
    /// An offset of the view port, as a time stamp.
    /// </summary>
    public class GanttViewPortOffset
    {
        public double TimeStamp { get; set; }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    // The operation elements reach the shown program document under this name.
    public partial class GanttChart
    {
        /// <summary>The program document of the edition view the chart is shown in (null: none).</summary>
        public Obnotec.TISIS.Document.ProgramDocumentBase Program => EditionView?.Document;

        /// <summary>The document that inserts the synchronizations dropped on the chart (<see cref="Program"/>).</summary>
        public Obnotec.TISIS.Document.ProgramDocumentBase Synchronizer => Program;

        /// <summary>
        /// Refreshes the time axis after the order of the operations changed: the total time is
        /// read again and the next resolution is notified even when unchanged (as on a new total time).
        /// </summary>
        public void RefreshTimeline()
        {
            ForceGanttResolutionRefresh = true;
            UpdateTotalTime();
        }

        /// <summary>The edited module: the shown document, whose edits are ended by a new analysis.</summary>
        public GanttModule Module => new GanttModule(Program);
    }

    /// <summary>
    /// The module the gantt edits: the program document of the part (its channel editors), and
    /// the end of an edit, which asks for a new analysis of the ISO code.
    /// </summary>
    public sealed class GanttModule
    {
        public GanttModule(Obnotec.TISIS.Document.ProgramDocumentBase _Document)
        {
            Part = _Document;
        }

        /// <summary>The document of the edited part, with its channel editors (ProgramEditors).</summary>
        public Obnotec.TISIS.Document.ProgramDocumentBase Part { get; }

        /// <summary>Ends an edit of the module: the document's ISO code is analysed again.</summary>
        public void EndEdit()
        {
            Part?.RequestAnalyseISOCode();
        }
    }
}
