/*
 * Static helper that turns a Language into a short language code string: it reads the culture text
 * and returns "fr".
 */
namespace Obnotec.TISIS.Localization.Converters
{
    using Obnotec.TISIS.Localization.Data;

    public static class LocalizationToObnotecStoreConvertor
    {
        public static string ConvertCultureToObnotecStore(Language _Localization)
        {
            string CurrentLanguage = _Localization.Culture.ToString();

            return "fr";
        }
    }
}
