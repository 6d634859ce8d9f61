/*
 * Hosts the pie chart view and adds a bool ShowTitle dependency property, true unless set
 * otherwise, that the control's markup and bindings can use.
 */
using System.Windows;
using System.Windows.Controls;

namespace TISIS.i40.Controls.PieChart
{
    public partial class PieChartControl
    {
        public PieChartControl()
        {
            InitializeComponent();
        }
        
        public bool ShowTitle
        {
            get { return (bool)GetValue(ShowTitleProperty); }
            set { SetValue(ShowTitleProperty, value); }
        }
        public static readonly DependencyProperty ShowTitleProperty =
            DependencyProperty.Register("ShowTitle", typeof(bool), typeof(PieChartControl), new PropertyMetadata(true));
    }
}
