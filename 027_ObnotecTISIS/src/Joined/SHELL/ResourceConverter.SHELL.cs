// Texts by key as the settings name them (Obnotec.TISIS.Resource.Converter.GetString("Settings.Message...")):
// the localization manager's text of the key.
namespace Obnotec.TISIS.Resource
{
    internal static class Converter
    {
        public static string GetString(string _Key)
        {
            return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString(_Key);
        }
    }
}
