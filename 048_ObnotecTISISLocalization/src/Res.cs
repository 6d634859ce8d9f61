using System;

namespace Obnotec.TISIS.Localization
{
    /// <summary>
    /// Texts of this library's markup extensions, looked up through the LocalizationManager.
    /// </summary>
    internal static class Res
    {
        /// <summary>
        /// Key of the message for a binding target that is not a dependency property of a
        /// dependency object ({0} property, {1} object).
        /// </summary>
        internal const string PropertyTargetIsOnlySupported = "PropertyTargetIsOnlySupported";

        internal static event EventHandler<EventArgs> LanguageChanged
        {
            add { LocalizationManager.LanguageChanged += value; }
            remove { LocalizationManager.LanguageChanged -= value; }
        }

        /// <summary>
        /// Text of the key; an untranslated key gives the key itself.
        /// </summary>
        internal static string Get(string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key, true);
        }

        internal static string GetBindingSourceValue(string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }
}
