using ArticleEditor.Views;
using MahApps.Metro.Controls;

namespace ArticleEditor.Windows
{
    /// <summary>
    /// The editor's main window: it holds the main view and shows status texts under it.
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view with the article list and the panels of the selected article (the main view).
        /// </summary>
        public MainView ArticleContainerTabItem
        {
            get { return MainView; }
        }

        public void SetStatusBarText(string _Text)
        {
            MainView.infoLabel.Content = _Text;
        }
    }
}
