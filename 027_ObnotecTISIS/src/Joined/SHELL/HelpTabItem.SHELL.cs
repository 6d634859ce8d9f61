// Names the help ribbon and the home view call: the help request (the main view model's ShowFullHelp,
// which checks the help option), the about window (the main view model's ShowAboutDialog, which checks
// the About option), HelpManager.OpenHelp, and the restart after a package or help installation.
using System;
using System.Windows;
using Obnotec.TISIS.Help;

namespace Obnotec.TISIS.Controls.Ribbon
{
    /// <summary>Hands the ribbon's help requests to the main view model.</summary>
    internal sealed class HelpRequestHandler
    {
        private static readonly HelpRequestHandler s_Instance = new HelpRequestHandler();

        public static HelpRequestHandler Instance
        {
            get { return s_Instance; }
        }

        public void OnHelpRequest(object _Sender, EnumHelpType _Type, string _HelpTopic)
        {
            MainViewModel l_MainViewModel = MainViewModel.Instance;
            if (l_MainViewModel != null)
            {
                l_MainViewModel.ShowFullHelp(_Type, _HelpTopic);
            }
        }
    }

    /// <summary>The about window as the help ribbon opens it.</summary>
    internal static class About
    {
        public static void ShowAboutWindow(DependencyObject _Source)
        {
            MainViewModel l_MainViewModel = MainViewModel.Instance;
            if (l_MainViewModel != null)
            {
                l_MainViewModel.ShowAboutDialog();
            }
        }
    }
}

namespace Obnotec.TISIS.Help
{
    public partial class HelpManager
    {
        /// <summary>Shows the help of the topic through the main view model (ShowFullHelp).</summary>
        public static void OpenHelp(MainViewModel _MainViewModel, EnumHelpType _Type, string _HelpTopic)
        {
            if (_MainViewModel != null)
            {
                _MainViewModel.ShowFullHelp(_Type, _HelpTopic);
            }
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>Starts the program again and ends this instance.</summary>
        public void Restart()
        {
            string l_Executable = Environment.ProcessPath;
            if (!string.IsNullOrEmpty(l_Executable))
            {
                System.Diagnostics.Process.Start(l_Executable);
            }
            System.Windows.Application.Current?.Shutdown();
        }
    }
}
