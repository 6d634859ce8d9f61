using System.Windows.Controls;

namespace ArticleEditor.Views
{
    /// <summary>
    /// The article list of the main view (DataContext: ToolHoldersViewModel).
    /// </summary>
    public partial class ToolHoldersView : UserControl
    {
        public ToolHoldersView()
        {
            InitializeComponent();
        }
    }
}
