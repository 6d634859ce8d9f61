// Stand-in for OxyPlot.Wpf's PlotView (OxyPlot.Wpf), not served here; the plot model and
// controller are OxyPlot.Core's. Compile-only: the view holds its model and controller and draws nothing.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]
[assembly: XmlnsPrefix("http://oxyplot.org/wpf", "oxy")]

namespace OxyPlot.Wpf
{
    /// <summary>Shows a PlotModel, driven by a plot controller.</summary>
    public class PlotView : Control
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register("Model", typeof(PlotModel), typeof(PlotView));

        public static readonly DependencyProperty ControllerProperty =
            DependencyProperty.Register("Controller", typeof(IPlotController), typeof(PlotView));

        public PlotModel Model { get { return (PlotModel)GetValue(ModelProperty); } set { SetValue(ModelProperty, value); } }

        public IPlotController Controller { get { return (IPlotController)GetValue(ControllerProperty); } set { SetValue(ControllerProperty, value); } }

    }
}
