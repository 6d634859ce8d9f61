// The start (App) loads the user's settings as SettingsManager.GetUserSettings: the declared
// GetSettings (the current user's settings file).
namespace Obnotec.TISIS.Settings.Configuration
{
    public static partial class SettingsManager
    {
        public static Settings GetUserSettings(bool _Reload = false)
        {
            return GetSettings(_Reload);
        }
    }
}
