using Obnotec.TISIS.Localization.Data;

namespace Obnotec.TISIS.Localization
{
    internal static class LocalizationExtensions
    {
        /// <summary>
        /// Text of the key in the current language (see LocalizationManager.GetLocalizedString).
        /// </summary>
        internal static string Localize(this string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }

        /// <summary>
        /// Text of the entry's LocalizedString key.
        /// </summary>
        internal static string Localize(this EnumLocalizedString _EnumLocalizedString, bool _AllowNotTranslated)
        {
            return _EnumLocalizedString.LocalizedString.Localize(_AllowNotTranslated);
        }
    }
}
