/*
 * Code-behind for a chart control derived from ChartControlBase; its constructor only loads the
 * XAML-defined content through InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using TISIS.i40.Controls.Common;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Controls.OEELineChart
{
  /// <summary>
  /// Interaction logic for OEELineChartControl.xaml
  /// </summary>
  public partial class OEELineChartControl : ChartControlBase
  {
    #region Constructor

    public OEELineChartControl()
    {
      InitializeComponent();
    }

    #endregion
  }
}
