/*
 * Code-behind for the chart control; it only runs InitializeComponent to build its markup-declared
 * view.
 */
using System.Windows;
using TISIS.i40.Controls.SynchronizedScrollViews;

namespace TISIS.i40.Controls.StateTimelineChart
{
    /// <summary>
    /// Interaction logic for StateTimelineChartControl.xaml
    /// </summary>
    public partial class StateTimelineChartControl {
        public StateTimelineChartControl()
        {
            InitializeComponent();
        }
    }
}
