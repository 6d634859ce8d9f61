// "key".TISISGetString(allowNotTranslated): the text of a localization key in the current language.
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS
{
    public static class TISISStringExtensions
    {
        public static string TISISGetString(this string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetString(_Key, _AllowNotTranslated);
        }
    }
}
