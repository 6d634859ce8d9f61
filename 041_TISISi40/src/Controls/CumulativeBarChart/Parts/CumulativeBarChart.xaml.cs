/*
 * Code-behind for a ChartBase-derived chart that only loads its markup, inheriting double-click
 * zooming and the shared dependency properties.
 */
using TISIS.i40.Controls.Common;

namespace TISIS.i40.Controls.CumulativeBarChart.Parts
{
    /// <summary>
    /// Interaction logic for CumulativeBarChart.xaml
    /// </summary>
    public partial class CumulativeBarChart : ChartBase
    {
        public CumulativeBarChart()
        {
            InitializeComponent();
        }
    }
}
