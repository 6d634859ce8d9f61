// Missing login form of the extranet settings (049 ExtranetSettingsView, x:Name loginForm), written
// from its callers and SolroTroExtranetService: the user name and password make the service's
// authentication token; a token the extranet accepts is handed to the service and kept in the
// extranet settings of the MainViewModel the form is shown for.
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Monitoring.Extranet;

namespace Obnotec.TISIS.Controls.Extranet
{
    public class ExtranetLoginForm : UserControl
    {
        private readonly TextBox m_Username = new TextBox();
        private readonly PasswordBox m_Password = new PasswordBox();
        private readonly TextBlock m_Result = new TextBlock();

        public ExtranetLoginForm()
        {
            Button login = new Button { Content = "Login" };
            login.Click += ButtonLogin_OnClick;
            StackPanel panel = new StackPanel();
            panel.Children.Add(m_Username);
            panel.Children.Add(m_Password);
            panel.Children.Add(login);
            panel.Children.Add(m_Result);
            Content = panel;
            Loaded += (_Sender, _E) => m_Username.Text = ExtranetService?.Username ?? "";
        }

        /// <summary>
        /// The extranet service the credentials are checked against and given to.
        /// </summary>
        public SolroTroExtranetService ExtranetService { get; set; }

        private void ButtonLogin_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (ExtranetService == null)
            {
                return;
            }

            string authToken = SolroTroExtranetService.CreateAuthToken(m_Username.Text, m_Password.Password);
            if (!ExtranetService.CheckCredentials(authToken))
            {
                m_Result.Text = "Login refused";
                return;
            }

            ExtranetService.SetCredentials(m_Username.Text, authToken);
            if (DataContext is MainViewModel mainViewModel)
            {
                mainViewModel.Settings.Extranet.ExtranetUsername = m_Username.Text;
                mainViewModel.Settings.Extranet.ExtranetAuthToken = authToken;
            }
            m_Result.Text = "Logged in";
        }
    }
}
