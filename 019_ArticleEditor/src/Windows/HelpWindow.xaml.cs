using System.Windows;

namespace ArticleEditor.Windows
{
    /// <summary>
    /// The help dialog: shows the editor's version (AppVersion of the main view model).
    /// </summary>
    public partial class HelpWindow : Window
    {
        public HelpWindow()
        {
            InitializeComponent();
            DataContext = (Application.Current as App)?.MainViewModel;
        }
    }
}
