using System.Collections.ObjectModel;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;

namespace Obnotec.TISIS.Common
{
    /// <summary>
    /// The loaded languages and the current language of the interface, as LocalizationManager
    /// holds them.
    /// </summary>
    internal static class TISISLocalization
    {
        public static ObservableCollection<Language> AvailableLanguages
        {
            get { return LocalizationManager.Languages; }
        }

        public static Language Language
        {
            get { return LocalizationManager.CurrentLanguage; }
            set { LocalizationManager.CurrentLanguage = value; }
        }
    }
}
