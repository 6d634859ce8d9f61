// The main view model's network state: the network is connected when the local network is available and
// flight mode is off (NetworkManager.IsLANAvailable, FlightModeEnabled); the local machine's login state
// (LocalMachineConfiguration.LoginToLocalMachine, cleared at each construction of the main view model); a
// warning of the extranet service is shown to the user as a warning message box.
using Obnotec.TISIS.Services.SolroTro;

namespace Obnotec.TISIS
{
    public static class NetworkManagerExtensions
    {
        extension(NetworkManager _NetworkManager)
        {
            /// <summary>Whether the machines can be reached: local network available and flight mode off.</summary>
            public bool IsConnected
            {
                get { return _NetworkManager.IsLANAvailable && !_NetworkManager.FlightModeEnabled; }
            }
        }
    }

    /// <summary>The configuration of the local machine.</summary>
    public sealed class LocalMachineConfiguration
    {
        private static readonly LocalMachineConfiguration s_Instance = new LocalMachineConfiguration();

        public static LocalMachineConfiguration Instance
        {
            get { return s_Instance; }
        }

        /// <summary>Whether the user is logged in to the local machine.</summary>
        public bool LoginToLocalMachine { get; set; }
    }
}

namespace Obnotec.TISIS
{
    using System.Windows;

    public static class SolroTroExtranetServiceExtensions
    {
        extension(Obnotec.TISIS.Monitoring.Extranet.SolroTroExtranetService _Service)
        {
            /// <summary>Shows the user a warning about the extranet service.</summary>
            public void WarnUser(string _Message)
            {
                System.Windows.MessageBox.Show(_Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
