using ArticleEditor.Properties;
using System.Windows.Controls;

namespace ArticleEditor.Controls
{
    /// <summary>
    /// Lógica de interacción para MenuBar.xaml
    /// </summary>
    public partial class MenuBar : UserControl
    {
        /// <summary>
        /// The thirteen ribbon buttons come only from the XAML; this class adds no behaviour to
        /// them.
        /// </summary>
        public MenuBar()
        {
            InitializeComponent();
        }
    }
}
