using System.Windows;

namespace ArticleEditor.Windows
{
    /// <summary>
    /// Edits the texts of one string in every language file (TranslationWindowMainViewModel).
    /// </summary>
    public partial class TranslationWindow : Window
    {
        public TranslationWindow()
        {
            InitializeComponent();
        }
    }
}
