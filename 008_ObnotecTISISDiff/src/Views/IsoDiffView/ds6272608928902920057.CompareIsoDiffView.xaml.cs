namespace Obnotec.TISISDiff.Views.IsoDiffView
{
    /// <summary>
    /// Interaction logic for CompareIsoDiffView.xaml
    /// </summary>
    public partial class CompareIsoDiffView
    {
        public CompareIsoDiffView()
        {
            // Loads the XAML-defined content; it must run before any named element is touched.
            InitializeComponent();
        }
    }
}
