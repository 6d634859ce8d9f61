// The names the TTFTX import (PTODocumentTTFTXUtils) reads: its message keys and
// their reader (the localization, in the current UI language), the part variable ranges
// (user variables / user constants of PartVariableValue), the projection axes of a tool
// geometry and the default tool geometry type.
using System.Globalization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class Abbreviations
    {
        public const string DocumentImportErrors = "DocumentImportErrors";
        public const string DocumentImportMachineError = "DocumentImportMachineError";
        public const string DocumentImportNCError = "DocumentImportNCError";

        public const string ProjectionA = "A";
        public const string ProjectionB = "B";
        public const string ProjectionD = "D";

        public static int MinimumVariableIndex => PartVariableValue.MIN_USER_VARIABLE_NUMBER;
        public static int MaximumVariableIndex => PartVariableValue.MAX_USER_VARIABLE_NUMBER;
        public static int MinimumMacroVariableIndex => PartVariableValue.MIN_USER_CONSTANT_NUMBER;
        public static int MaximumMacroVariableIndex => PartVariableValue.MAX_USER_CONSTANT_NUMBER;

        public static class ResourceManager
        {
            public static string GetString(string _Key, CultureInfo _Culture)
            {
                return LocalizationManager.GetString(_Key, false);
            }
        }
    }

    internal static class AppLanguages
    {
        public static CultureInfo CurrentLanguage => CultureInfo.CurrentUICulture;
    }

    internal enum EnumTNGType
    {
        Default = 0,
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>The article number the TTFTX import matches tools by: the article's Number (as the tools views do).</summary>
    internal static class PTODocumentTTFTXArticleNames
    {
        extension(ToolArticle _Article)
        {
            public int ArticleNumber => _Article.Number;
        }
    }
}
