// The text reader the catalog document view labels itself with, joined to the
// localization manager.
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Views.DocumentView.Article
{
    /// <summary>Reads the localized text of a description key (<see cref="LocalizationManager"/>).</summary>
    internal static class LocalizeDescription
    {
        internal static string GetString(string _Key, bool _AllowNotTranslated = false)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }
}
