// The name the main program's operation edit dialog (027 AdvancedGantt
// EditOperationDialog) gives the plot control's plane change.
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace ISOPlot2D
{
    public partial class ISOPlotControl
    {
        /// <summary>Shows the plot in the plane (<see cref="SetWorkingPlane"/>).</summary>
        public void SetPlane(EnumISOPlane _SelectedPlane) => SetWorkingPlane(_SelectedPlane);
    }
}
