using System;
using Obnotec.TISIS.Localization.Data;

namespace Obnotec.TISIS.Localization
{
    /// <summary>
    /// The forms the main program (027/049) reads the manager in: LocalizationManager.Instance.X and
    /// LocalizationManager.ResourceManager.GetString(key) give the same texts as the static members.
    /// </summary>
    public static partial class LocalizationManager
    {
        /// <summary>The language the texts are read in now.</summary>
        public static Language GetCurrentLocalization()
        {
            return CurrentLanguage;
        }

        public static string GetLocalizationByKey(object _Key)
        {
            return GetLocalizedString(_Key == null ? null : _Key.ToString());
        }

        public static class Instance
        {
            public static Language CurrentLanguage
            {
                get { return LocalizationManager.CurrentLanguage; }
            }

            public static string GetLocalizedString(string _Key, bool _AllowNotTranslated = false)
            {
                return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
            }
        }

        public static class ResourceManager
        {
            public static string GetString(string _Key)
            {
                return LocalizationManager.GetLocalizedString(_Key);
            }
        }
    }
}
