/*
 * Label control for a fixed percentage. It makes itself its own data context before loading XAML,
 * so bindings resolve against Percentage.
 */
using System.Windows.Controls;

namespace TISIS.i40.Controls.PieChart.Parts
{
  /// <summary>
  /// Interaction logic for PieSliceLabel.xaml
  /// </summary>
  public partial class PieSliceLabel : UserControl
  {
    public double Percentage { get; }

    public PieSliceLabel(double _Percentage)
    {
      Percentage = _Percentage;
      DataContext = this;
      InitializeComponent();
    }
  }
}
