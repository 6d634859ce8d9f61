using System.Windows;
using ArticleEditor.Authorization;
using ArticleEditor.ViewModels;
using Obnotec.TISIS.Authorization;
using Obnotec.TISIS.Authorization.Utils;
using Settings = ArticleEditor.Properties.Settings;

namespace ArticleEditor
{
    /// <summary>
    /// The editor's start: registers its roles and permissions, takes the role from the settings,
    /// and shows the main window with the main view on one MainViewModel.
    /// </summary>
    public partial class App : Application
    {
        public MainViewModel MainViewModel { get; private set; }

        protected override void OnStartup(StartupEventArgs _E)
        {
            base.OnStartup(_E);

            // Roles and permissions are the editor's enums. Which role holds which permission is
            // not in the code, so nothing is granted here and every permission check refuses.
            AuthorizationUtils.AddRoles(typeof(EnumRoles));
            AuthorizationUtils.AddPermissions(typeof(EnumPermissions));
            AuthorizationManager.SetCurrentRoleFromString(Settings.Default.Role.ToString());
            // The settings window changes Settings.Default.Role; the current role follows it.
            Settings.Default.PropertyChanged += (_Sender, _Args) =>
            {
                if (_Args.PropertyName == nameof(Settings.Role))
                    AuthorizationManager.SetCurrentRoleFromString(Settings.Default.Role.ToString());
            };

            MainViewModel = new MainViewModel();
            Windows.MainWindow mainWindow = new Windows.MainWindow();
            mainWindow.DataContext = MainViewModel;
            MainWindow = mainWindow;
            mainWindow.Show();
        }
    }
}
