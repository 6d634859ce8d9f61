using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The reader the add-article views take texts from (tool system descriptions, dialog messages):
    /// the text of a key in the current language (<see cref="LocalizationManager.GetLocalizedString"/>).
    /// </summary>
    internal static class ResourceLoader
    {
        public static string GetValue(string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key);
        }
    }
}
