using System.Windows.Controls;

namespace ArticleEditor.Views
{
    /// <summary>
    /// The panel of the selected fixation point (DataContext: ToolHolderFixationPointViewModel):
    /// its title and its tools.
    /// </summary>
    public partial class ToolHolderFixationPointView : UserControl
    {
        public ToolHolderFixationPointView()
        {
            InitializeComponent();
        }
    }
}
