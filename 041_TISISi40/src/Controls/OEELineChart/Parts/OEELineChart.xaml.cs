/*
 * Code-behind for a chart derived from ChartBase; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using TISIS.i40.Controls.Common;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Controls.OEELineChart.Parts
{
  /// <summary>
  /// Interaction logic for OEELineChart.xaml
  /// </summary>
  public partial class OEELineChart : ChartBase
  {
    #region Constructor

    public OEELineChart()
    {
      InitializeComponent();
    }

    #endregion
  }
}
