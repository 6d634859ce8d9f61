// The screen's settings as its start and windows read them (App.OnStartup, MainWindow closing): the
// user settings of the main program (027 Settings.Configuration: SettingsManager, GeneralSettings,
// ExtranetSettings) under the names the screen uses. The extranet address is the setting the
// extranet client (070 ExtranetClient) reads.
using System;
using SolroTro.Extranet.Client;
using Obnotec.TISIS.Monitoring.Extranet;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Screen
{
    /// <summary>Loads and saves the user settings (027 SettingsManager).</summary>
    public static class SettingsManager
    {
        public static Obnotec.TISIS.Settings.Configuration.Settings Load()
        {
            return Obnotec.TISIS.Settings.Configuration.SettingsManager.GetUserSettings(false);
        }

        public static void Save(SettingsViewModel _Settings)
        {
            Obnotec.TISIS.Settings.Configuration.SettingsManager.SaveUserSettings(_Settings.Settings);
        }
    }

    /// <summary>The user settings as the screen's views bind them.</summary>
    public class SettingsViewModel
    {
        public SettingsViewModel(Obnotec.TISIS.Settings.Configuration.Settings _Settings)
        {
            Settings = _Settings;
        }

        public Obnotec.TISIS.Settings.Configuration.Settings Settings { get; private set; }

        public GeneralSettings General
        {
            get { return Settings.General; }
        }

        public ExtranetSettings ExtranetEntry
        {
            get { return Settings.Extranet; }
        }
    }

    internal static class ScreenSettingsExtensions
    {
        extension(GeneralSettings _General)
        {
            /// <summary>The language's id: its LCID.</summary>
            public int LanguageId
            {
                get { return _General.LCID; }
                set { _General.LCID = value; }
            }
        }

        extension(ExtranetSettings _Extranet)
        {
            public string UserName
            {
                get { return _Extranet.ExtranetUsername; }
            }

            /// <summary>The extranet's credential: the authentication token.</summary>
            public string Password
            {
                get { return _Extranet.ExtranetAuthToken; }
            }

            /// <summary>The extranet service address (setting SOLROTRO_EXTRANET_ADDRESS, else this machine).</summary>
            public string Address
            {
                get { return ExtranetClient.GetServiceAddress(ExtranetEndpointName); }
            }
        }

        extension(SolroTroExtranetService _Service)
        {
            /// <summary>The extranet service address the client connects to when the service starts.</summary>
            public string PortalIp
            {
                set { Environment.SetEnvironmentVariable("SOLROTRO_EXTRANET_ADDRESS", value); }
            }
        }

        /// <summary>The endpoint the extranet service configures its client with (SolroTroExtranetService.Start).</summary>
        private const string ExtranetEndpointName = "ExtranetSOAP";
    }
}
