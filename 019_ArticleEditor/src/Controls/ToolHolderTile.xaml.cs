/*
 * Code-behind for a tile control whose constructor only loads its XAML-defined content, with no
 * other logic.
 */
using System.Windows.Controls;

namespace ArticleEditor.Controls
{
    /// <summary>
    /// Interaction logic for ToolHolderTile.xaml
    /// </summary>
    public partial class ToolHolderTile : UserControl
    {
        #region Constructors

        public ToolHolderTile()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
