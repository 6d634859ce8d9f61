// More text readers the program names: texts by key from LocalizationManager (048).
using System;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Localization
{
    internal static partial class Global
    {
        public static string GetString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
    }
}

namespace Obnotec.TISIS
{
    internal static class LocaleHelper
    {
        public static string Translate(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }

        public static string Translate(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
    }

    internal static class TISISMessages
    {
        public static string COMMENT_INSERT_INVALID { get { return LocalizationManager.GetLocalizedString("COMMENT_INSERT_INVALID"); } }
        public static string OPERATION_DELETION { get { return LocalizationManager.GetLocalizedString("OPERATION_DELETION"); } }
        public static string OPERATION_DELETION_IMPOSSIBLE { get { return LocalizationManager.GetLocalizedString("OPERATION_DELETION_IMPOSSIBLE"); } }
        public static string OPERATION_EDIT { get { return LocalizationManager.GetLocalizedString("OPERATION_EDIT"); } }
        public static string OPERATION_INSERT_ANVIL_AFTER { get { return LocalizationManager.GetLocalizedString("OPERATION_INSERT_ANVIL_AFTER"); } }
        public static string OPERATION_INSERT_ANVIL_BEFORE { get { return LocalizationManager.GetLocalizedString("OPERATION_INSERT_ANVIL_BEFORE"); } }
        public static string OPERATION_INSERT_COMMENT_VALID { get { return LocalizationManager.GetLocalizedString("OPERATION_INSERT_COMMENT_VALID"); } }
        public static string WARNING { get { return LocalizationManager.GetLocalizedString("WARNING"); } }
    }

    /// <summary>Texts of the part constant editor, translated by their names.</summary>
    internal enum Words
    {
        CONTINUE_EDITING,
        DISCARD_CHANGES,
        ERROR_INVALID_VARIABLE_NUMBER,
        ERROR_VALUE_CANNOT_BE_EMPTY,
        ERROR_VARIABLE_NUMBER_IS_ALLREADY_USED
    }

    internal static class WordsExtensions
    {
        public static string Translate(this Words _Word, bool _AllowNotTranslated = false)
        {
            return LocalizationManager.GetLocalizedString(_Word.ToString(), _AllowNotTranslated);
        }
    }

    /// <summary>The major version of the Windows the program runs on (5 = XP, 6 = Vista to 8.1, 10 ...).</summary>
    internal static class WindowsHelper
    {
        public static int Version
        {
            get { return Environment.OSVersion.Version.Major; }
        }
    }

    internal static class LibraryStringsHelper
    {
        /// <summary>The text shown in the interface: the given text, else the first fallback that gives one.</summary>
        public static string GetUiString(string _Text, params Func<string>[] _Fallbacks)
        {
            if (!string.IsNullOrEmpty(_Text))
                return _Text;
            foreach (Func<string> fallback in _Fallbacks)
            {
                string text = fallback();
                if (!string.IsNullOrEmpty(text))
                    return text;
            }
            return _Text;
        }
    }
}

namespace Singletons
{
    internal static partial class ResourceTools
    {
        public static string GetString(string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }
}

namespace Obnotec.TISIS.Views.RawISOEditorView
{
    /// <summary>Texts of the find and replace dialog, by key.</summary>
    internal static class UI
    {
        public static string FindAndReplaceDialog_MATCHES_FOUND { get { return LocalizationManager.GetLocalizedString("FindAndReplaceDialog_MATCHES_FOUND"); } }
        public static string FindAndReplaceDialog_MATCHES_REPLACED { get { return LocalizationManager.GetLocalizedString("FindAndReplaceDialog_MATCHES_REPLACED"); } }
        public static string FindAndReplaceDialog_NO_MATCHES_FOUND { get { return LocalizationManager.GetLocalizedString("FindAndReplaceDialog_NO_MATCHES_FOUND"); } }
    }
}

namespace Obnotec.TISIS.Localization
{
    /// <summary>Texts of the windows by key (the new part window's title), as NewPartWindow names them (alias M).</summary>
    internal static class ML
    {
        public static string Info_Window_NewPart { get { return LocalizationManager.GetLocalizedString("Info_Window_NewPart"); } }
    }
}
