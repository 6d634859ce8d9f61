using System;
using System.Collections.ObjectModel;
using System.Linq;

using ISOTextEditor;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    /// <summary>
    /// The row of the gantt an operation element stands in, as the element reaches its chart: locked
    /// while the chart is in machining mode (no editing right), and able to put an editor's caret on
    /// one of its operations.
    /// </summary>
    public class GanttRow
    {
        public GanttRow(GanttChart _Gantt)
        {
            Gantt = _Gantt;
        }

        public GanttChart Gantt { get; private set; }

        /// <summary>True while the chart is in machining mode (<see cref="GanttChart.IsInMachiningMode"/>).</summary>
        public bool IsLocked => Gantt == null || Gantt.IsInMachiningMode;

        /// <summary>Puts the caret of <paramref name="_Editor"/> at the start of its operation <paramref name="_OperationId"/>.</summary>
        public void GoToOperation(ProgramEditor _Editor, Guid _OperationId)
        {
            var operation = _Editor?.ProgramChannel?.Operations.FirstOrDefault(_Operation => _Operation.Id == _OperationId);
            if (operation != null && Gantt != null)
                Gantt.SelectOffset(_Editor, operation.StartOffset);
        }
    }

    /// <summary>The channel editors the chart shows (the chart's editor list).</summary>
    public class GanttEditorsHost
    {
        public GanttEditorsHost(GanttChart _Gantt)
        {
            Editors = _Gantt.ProgramEditors;
        }

        public ObservableCollection<ProgramEditor> Editors { get; private set; }
    }

    public partial class GanttChart
    {
        /// <summary>The host of the chart's channel editors.</summary>
        public GanttEditorsHost EditorsHost => new GanttEditorsHost(this);
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    public partial class OperationElement
    {
        /// <summary>The gantt row the element stands in.</summary>
        private GanttRow Row => new GanttRow(Chart);
    }
}
