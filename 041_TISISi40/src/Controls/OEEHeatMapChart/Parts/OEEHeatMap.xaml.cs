using TISIS.i40.Controls.Common;

namespace TISIS.i40.Controls.OEEHeatMapChart.Parts
{
    /// <summary>
    /// Interaction logic for OEEHeatMap.xaml
    /// </summary>
    public partial class OEEHeatMap : ChartLineBase
    {
        /// <summary>
        /// Declares no content of its own beyond the ChartLineBase it derives from.
        /// </summary>
        public OEEHeatMap()
        {
            InitializeComponent();
        }
    }
}
