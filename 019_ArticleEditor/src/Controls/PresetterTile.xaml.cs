using System.Windows.Controls;

namespace ArticleEditor.Controls
{
    /// <summary>
    /// Lógica de interacción para PresetterTile.xaml
    /// </summary>
    public partial class PresetterTile : UserControl
    {
        /// <summary>
        /// SelectedCheckBox and CaptionLabel exist only after InitializeComponent has loaded the
        /// XAML.
        /// </summary>
        public PresetterTile()
        {
            InitializeComponent();
        }
    }
}
