/*
 * Chart control on ChartControlBase whose only code of its own loads its XAML layout in the
 * constructor.
 */
using TISIS.i40.Controls.Common;

namespace TISIS.i40.Controls.OEEHeatMapChart
{
    /// <summary>
    /// Interaction logic for OEEHeatMapChartControl.xaml
    /// </summary>
    public partial class OEEHeatMapChartControl : ChartControlBase
    {
        public OEEHeatMapChartControl()
        {
            InitializeComponent();
        }
    }
}
