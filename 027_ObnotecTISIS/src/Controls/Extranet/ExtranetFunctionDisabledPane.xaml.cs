/*
 * User control with no behaviour of its own; its constructor only builds the layout declared in
 * the matching XAML.
 */
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.Extranet
{
    /// <summary>
    /// Interaction logic for ExtranetFunctionDisabledPane.xaml
    /// </summary>
    public partial class ExtranetFunctionDisabledPane : UserControl
    {
        public ExtranetFunctionDisabledPane()
        {
            InitializeComponent();
        }
    }
}
