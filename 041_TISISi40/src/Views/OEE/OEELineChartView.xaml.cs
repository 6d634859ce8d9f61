/*
 * Code-behind for the OEE line chart view; besides loading the markup, it gives the chart its
 * starting date-time grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TISIS.i40.Controls.Grid.Model;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    ///     <para>
    ///         Interaction logic for OEELineChartView.xaml
    ///     </para>
    /// </summary>
    public partial class OEELineChartView : DateTimeChartViewBase
    {
        #region Constructors

        public OEELineChartView()
        {
            InitializeComponent();
            // Both range bounds start at today's date, with a week as the time unit.
            GridSettings = new DateTimeGridSettings(DateTime.Today, DateTime.Today, EnumTimeUnit.Week);
        }

        #endregion
    }
}
