namespace PreventiveMaintenance.Localization.Localizations
{
    /// <summary>
    /// Labels of the preventive-maintenance views, read by key from the language files of
    /// Obnotec.TISIS.Localization; an untranslated key shows the key itself.
    /// </summary>
    internal static class Labels
    {
        /// <summary>
        /// Pattern of a link inside an operation's commentary (groups 2 and 3: target and text).
        /// </summary>
        internal static string HyperLink => Get(nameof(HyperLink));

        internal static string Prefix_Days => Get(nameof(Prefix_Days));

        internal static string Hours => Get(nameof(Hours));

        internal static string Minutes => Get(nameof(Minutes));

        internal static string LessThan => Get(nameof(LessThan));

        internal static string DateTimeFormat => Get(nameof(DateTimeFormat));

        private static string Get(string _Key) => Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString(_Key, true);
    }
}
