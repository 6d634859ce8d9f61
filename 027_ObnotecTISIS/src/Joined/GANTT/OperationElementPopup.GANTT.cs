// The element's details toggle and the diagram the element and its popup
// redraw the operation labels of (the chart), as OperationElement.Popup reads them.
using ISOTextEditor;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    public partial class OperationElement
    {
        /// <summary>Toggle of the operation's details (user stacks): checked, the hover popup stays open.</summary>
        internal readonly System.Windows.Controls.Primitives.ToggleButton ToggleButtonUserStacks = new System.Windows.Controls.Primitives.ToggleButton();

        /// <summary>The diagram the element's labels stand in (<see cref="Chart"/>).</summary>
        private GanttChart FlightDiagram => Chart;
    }

    public partial class OperationPopup
    {
        /// <summary>The diagram the popup's operation stands in.</summary>
        public GanttChart FlightDiagram { get; set; }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    public partial class GanttChart
    {
        /// <summary>
        /// Redraws the operation labels of an editor from a time on: the time axis is read again and
        /// the operations are laid out anew.
        /// </summary>
        public void InvalidateLabels(ProgramEditor _Editor, double _StartTime)
        {
            RefreshTimeline();
        }
    }
}
