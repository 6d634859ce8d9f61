using Obnotec.TISIS.Localization;

namespace TISIS.Localization
{
    /// <summary>
    /// Button labels of the TISIS dialogs, read by key from the language files of
    /// Obnotec.TISIS.Localization; an untranslated key shows the key itself.
    /// </summary>
    internal static class TISISTranslations
    {
        internal static string YesLabel => Get(nameof(YesLabel));

        internal static string NoLabel => Get(nameof(NoLabel));

        internal static string CancelLabel => Get(nameof(CancelLabel));

        internal static string OkLabel => Get(nameof(OkLabel));

        private static string Get(string _Key) => LocalizationManager.GetLocalizedString(_Key, true);
    }
}
