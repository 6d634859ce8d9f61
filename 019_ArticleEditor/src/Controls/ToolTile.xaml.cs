using System.Windows.Controls;

namespace ArticleEditor.Controls
{
    /// <summary>
    /// Lógica de interacción para ToolTile.xaml
    /// </summary>
    public partial class ToolTile : UserControl
    {
        /// <summary>
        /// TileLabel and CaptionLabel are null until InitializeComponent loads the XAML.
        /// </summary>
        public ToolTile()
        {
            InitializeComponent();
        }
    }
}
