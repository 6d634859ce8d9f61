using TISIS.i40.Controls.DateRange;
using TISIS.i40.Utilities;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    /// Interaction logic for OEEChartView.xaml
    /// </summary>
    public partial class OEEChartView
    {
        /// <summary>
        /// Identifies the <see cref="MachineViewModel"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MachineViewModelProperty = System.Windows.DependencyProperty
            .Register(nameof(MachineViewModel), typeof(MachineViewModel), typeof(OEEChartView),
                new System.Windows.FrameworkPropertyMetadata());

        /// <summary>
        /// Identifies the <see cref="DateRange"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty DateRangeProperty = System.Windows.DependencyProperty.Register(
            nameof(DateRange), typeof(DateRange), typeof(OEEChartView),
            new System.Windows.FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets the date range.
        /// </summary>
        public DateRange DateRange
        {
            // Null until a range is bound; no change callback is registered, so children bind to
            // it directly.
            get => (DateRange)GetValue(DateRangeProperty);
            set => SetValue(DateRangeProperty, value);
        }

        /// <summary>
        /// Gets or sets the machine view model.
        /// </summary>
        public MachineViewModel MachineViewModel
        {
            // Null until the machine view model is bound.
            get => (MachineViewModel)GetValue(MachineViewModelProperty);
            set => SetValue(MachineViewModelProperty, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OEEChartView" /> class
        /// </summary>
        public OEEChartView()
        {
            // Loads the XAML layout for the chart view.
            InitializeComponent();
        }
    }
}
