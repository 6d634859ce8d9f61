using System.Windows.Controls;

namespace ArticleEditor.Views
{
    /// <summary>
    /// The articles' grid above the editor of the selected article (DataContext:
    /// ToolHolderViewModel).
    /// </summary>
    public partial class ToolHolderControl : UserControl
    {
        public ToolHolderControl()
        {
            InitializeComponent();
        }
    }
}
