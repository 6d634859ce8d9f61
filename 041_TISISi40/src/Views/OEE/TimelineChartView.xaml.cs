using System.Windows;
using System.Windows.Controls;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    ///     <para>
    ///         Interaction logic for TimelineChartView.xaml
    ///     </para>
    /// </summary>
    public partial class TimelineChartView : DateTimeChartViewBase
    {
        #region Constructors

        public TimelineChartView()
        {
            // No grid settings are assigned here, so the date axis comes from
            // DateTimeChartViewBase or the XAML.
            InitializeComponent();
        }
        #endregion
    }
}
