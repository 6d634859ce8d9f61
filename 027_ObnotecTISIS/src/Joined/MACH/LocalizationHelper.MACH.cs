namespace Obnotec.Utils.Resources
{
    /// <summary>The localized texts the history formatters read, by key in the current language.</summary>
    public static class LocalizationHelper
    {
        public static string GetLocalizedText(string _Key)
        {
            return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString(_Key, true);
        }
    }
}
