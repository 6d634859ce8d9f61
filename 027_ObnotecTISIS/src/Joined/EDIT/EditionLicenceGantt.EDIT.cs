// The edition view asks whether the licence is valid, builds its production gantt
// chart and rebuilds its interface when the rights change.
using Obnotec.TISIS.Views.EditionView;

namespace Obnotec.TISIS.License
{
    public static partial class LicenseManager
    {
        /// <summary>Whether the licence was found valid (<see cref="IsLicenseValid"/>).</summary>
        public static bool IsValid()
        {
            return IsLicenseValid;
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    public partial class GanttChart
    {
        /// <summary>A gantt chart for the production view of the edition.</summary>
        public static GanttChart InitProductionGanttChart()
        {
            return new GanttChart();
        }

        /// <summary>The edition view the chart is shown in.</summary>
        public EditionMainView ParentEditionMainView { get; set; }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>Applies the rights to the view's commands again (<see cref="ApplyPermissions"/>).</summary>
        private void BuildInterfaceIfNecessary()
        {
            ApplyPermissions();
        }
    }
}
