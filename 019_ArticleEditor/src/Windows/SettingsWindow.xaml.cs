using System.Windows;
using ArticleEditor.ViewModels;

namespace ArticleEditor.Windows
{
    /// <summary>
    /// Edits the user settings on a SettingsWindowMainViewModel; OK saves them.
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
            DataContext = new SettingsWindowMainViewModel();
        }

        private void OkButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            SettingsWindowMainViewModel viewModel = (SettingsWindowMainViewModel)DataContext;
            if (viewModel.HasErrors)
                return;
            viewModel.Save();
            DialogResult = true;
        }
    }
}
