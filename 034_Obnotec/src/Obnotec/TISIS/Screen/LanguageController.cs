// The screen's languages (App.OnStartup): the localization manager of 048 under the name the screen
// uses. Inside Obnotec.TISIS the name Language is a namespace of the main program (027), so the
// screen's Language is its own type: a language of 048 whose id is its LCID.
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Screen
{
    public class Language
    {
        public Language(Obnotec.TISIS.Localization.Data.Language _Language)
        {
            Localization = _Language;
        }

        /// <summary>The language of the localization manager (048).</summary>
        public Obnotec.TISIS.Localization.Data.Language Localization { get; private set; }

        public int Id
        {
            get { return Localization.LCID; }
        }
    }

    public static class LanguageController
    {
        public static Language CurrentLanguage
        {
            get { return new Language(LocalizationManager.CurrentLanguage); }
            set { LocalizationManager.CurrentLanguage = value.Localization; }
        }

        public static IEnumerable<Language> Languages
        {
            get { return LocalizationManager.Languages.Select(_Language => new Language(_Language)); }
        }

        public static Language GetLanguage(int _Id)
        {
            return new Language(LocalizationManager.GetLanguageFromLCID(_Id));
        }

        public static string GetTranslation(string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }
}
