using Obnotec.TISIS.Monitoring;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    /// Interaction logic for MachineView.xaml
    /// </summary>
    public partial class MachineView
    {
        /// <summary>
        /// Identifies the <see cref="MachineMonitor"/> property
        /// </summary>
        public static readonly System.Windows.DependencyProperty MachineMonitorProperty = System.Windows.DependencyProperty.Register(
            nameof(MachineMonitor),
            typeof(TRIMachine),
            typeof(MachineView),
            new System.Windows.FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the machine monitor.
        /// </summary>
        public TRIMachine MachineMonitor
        {
            // Null until a machine is bound; the XAML bindings must tolerate that.
            get => (TRIMachine)GetValue(MachineMonitorProperty);
            set => SetValue(MachineMonitorProperty, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineView" /> class
        /// </summary>
        public MachineView()
        {
            // Loads the XAML layout for the machine view.
            InitializeComponent();
        }
    }
}
