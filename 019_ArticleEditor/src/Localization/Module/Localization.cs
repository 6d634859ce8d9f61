using Obnotec.TISIS.Localization;

namespace ArticleEditor.Localization.Module
{
    /// <summary>
    /// Texts of the editor's panels for XAML: each is the current language's text of the key named
    /// like the member (the key itself while it has no translation).
    /// </summary>
    public class Localization
    {
        public static string AddNewArticle => LocalizationManager.GetLocalizedString(nameof(AddNewArticle), true);

        public static string ArticleSelection => LocalizationManager.GetLocalizedString(nameof(ArticleSelection), true);

        public static string ExportArticleShort => LocalizationManager.GetLocalizedString(nameof(ExportArticleShort), true);

        public static string MachineToolSystem => LocalizationManager.GetLocalizedString(nameof(MachineToolSystem), true);

        public static string ShowToolNumbers => LocalizationManager.GetLocalizedString(nameof(ShowToolNumbers), true);
    }
}
