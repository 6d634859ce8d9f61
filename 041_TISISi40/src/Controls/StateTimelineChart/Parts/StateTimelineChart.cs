/*
 * Code-behind for the state timeline chart; it only runs InitializeComponent to build the view
 * declared in the matching markup.
 */
using System.Windows;
using TISIS.i40.Controls.Common;
using TISIS.i40.Controls.SynchronizedScrollViews;
using TISIS.i40.Converters;
using TISIS.i40.Utilities;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Controls.StateTimelineChart.Parts
{
    /// <summary>
    /// Interaction logic for StateTimelineChart.xaml
    /// </summary>
    public partial class StateTimelineChart
    {
        public StateTimelineChart()
        {
            InitializeComponent();
        }
    }
}
