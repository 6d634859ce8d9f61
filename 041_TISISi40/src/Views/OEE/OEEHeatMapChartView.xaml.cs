/*
 * Code-behind for the OEE heat map chart view; its constructor only loads the markup and, unlike
 * the line chart view, assigns no grid settings itself.
 */
using System.Windows;
using System.Windows.Controls;
using SolroTro.OEE.DataModel;
using TISIS.i40.Controls.Grid.Model;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    ///     <para>
    ///         Interaction logic for OEEHeatMapChartView.xaml
    ///     </para>
    /// </summary>
    public partial class OEEHeatMapChartView : DateTimeChartViewBase
    {
        #region Constructors

        public OEEHeatMapChartView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
