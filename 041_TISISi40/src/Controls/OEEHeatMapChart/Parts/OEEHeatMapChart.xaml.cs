using TISIS.i40.Controls.Common;

namespace TISIS.i40.Controls.OEEHeatMapChart.Parts
{
    /// <summary>
    /// Interaction logic for OEEHeatMapChart.xaml
    /// </summary>
    public partial class OEEHeatMapChart : ChartBase
    {
        public OEEHeatMapChart()
        {
            InitializeComponent();
        }
    }
}
