using System.Windows.Controls;

namespace ArticleEditor.Controls
{
    /// <summary>
    /// Lógica de interacción para Tool.xaml
    /// </summary>
    public partial class Tool : UserControl
    {
        /// <summary>
        /// Every label, text box, check box and combo box comes from the XAML.
        /// </summary>
        public Tool()
        {
            InitializeComponent();
        }
    }
}
