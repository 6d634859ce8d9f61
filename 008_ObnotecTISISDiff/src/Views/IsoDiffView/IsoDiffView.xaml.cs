/*
 * Builds the XAML-defined visual tree for the ISO diff view on construction.
 */
namespace Obnotec.TISISDiff.Views.IsoDiffView
{
    public partial class IsoDiffView
    {
        public IsoDiffView()
        {
            InitializeComponent();
        }
    }
}
