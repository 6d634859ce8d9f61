// The ribbon tabs read their texts by key: StringLocalizer.GetString(key),
// StringLocalizer.Instance.GetLocalizedString(key) and PackUriHelper.DEFAULT_STRING_FORMATTER(instance: key):
// the text of that key in the current language (LocalizationManager).
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.Ribbon
{
    internal sealed class StringLocalizer
    {
        public static readonly StringLocalizer Instance = new StringLocalizer();

        private StringLocalizer()
        {
        }

        public static string GetString(string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key);
        }

        public string GetLocalizedString(string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key);
        }
    }

    internal delegate string LocalizedStringFormatter(string instance);

    internal static class PackUriHelper
    {
        public static readonly LocalizedStringFormatter DEFAULT_STRING_FORMATTER = _Key => LocalizationManager.GetLocalizedString(_Key);
    }
}
