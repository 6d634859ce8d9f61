namespace TISIS.i40.Views.OEE
{
    /// <summary>
    /// Interaction logic for NoMachineView.xaml
    /// </summary>
    public partial class NoMachineView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoMachineView" /> class
        /// </summary>
        public NoMachineView()
        {
            // Loads the XAML layout shown when no machine is available.
            InitializeComponent();
        }
    }
}
