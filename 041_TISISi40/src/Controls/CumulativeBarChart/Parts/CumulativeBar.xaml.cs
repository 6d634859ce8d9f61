using TISIS.i40.Controls.Common;

namespace TISIS.i40.Controls.CumulativeBarChart.Parts
{
    /// <summary>
    /// Interaction logic for CumulativeBar.xaml
    /// </summary>
    public partial class CumulativeBar : ChartLineBase
    {
        /// <summary>
        /// Layout and behaviour come from ChartLineBase and the XAML.
        /// </summary>
        public CumulativeBar()
        {
            InitializeComponent();
        }
    }
}
