// The settings dialog saves the changed settings as App.SaveSettings(settings): the user settings file
// (SettingsManager.SaveUserSettings), as the application does on exit.
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS
{
    public partial class App
    {
        public static void SaveSettings(Settings.Configuration.Settings _Settings)
        {
            SettingsManager.SaveUserSettings(_Settings);
        }
    }
}
