using System.Windows.Controls;

namespace ArticleEditor.Views
{
    /// <summary>
    /// The panel of the selected article (DataContext: ToolHolderViewModel).
    /// </summary>
    public partial class ToolHolderView : UserControl
    {
        public ToolHolderView()
        {
            InitializeComponent();
        }

        /// <summary>The grid of the articles in this panel.</summary>
        public DataGrid ArticleDataGrid
        {
            get { return toolHolderControl.toolHolderDataGrid; }
        }
    }
}
