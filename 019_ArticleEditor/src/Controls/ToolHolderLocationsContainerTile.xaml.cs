/*
 * Code-behind for a WPF user control whose only behavior is building its XAML-defined content when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace ArticleEditor.Controls
{
    /// <summary>
    /// Interaction logic for ToolHolderLocationsContainerTile.xaml
    /// </summary>
    public partial class ToolHolderLocationsContainerTile : UserControl
    {
        public ToolHolderLocationsContainerTile()
        {
            // Loads the markup-defined elements; without this call the control shows nothing.
            InitializeComponent();
        }
    }
}
