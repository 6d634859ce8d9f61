namespace TISIS.i40.Views.OEE
{
    /// <summary>
    ///     Interaction logic for CumulativeChartView.xaml
    /// </summary>
    public partial class CumulativeChartView
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="CumulativeChartView" /> class
        /// </summary>
        public CumulativeChartView()
        {
            // Loads the XAML layout, so named elements exist only after this call returns.
            InitializeComponent();
        }
    }
}
