// The support catalog print's text and name helpers (Obnotec.TISIS.Supports,
// Obnotec.TISIS.SupportLibrary) that stand nowhere.
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Supports
{
    /// <summary>Texts of the support catalog by key.</summary>
    internal static class TranslationSupport
    {
        public static string GetTranslation(string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }
}

namespace Obnotec.TISIS.SupportLibrary
{
    internal static class Extensions
    {
        /// <summary>The name of a support position: its number.</summary>
        public static string GetName(Position _Position)
        {
            return _Position.PositionNumber.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
