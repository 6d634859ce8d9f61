// Text readers of the catalogue and tools views, in the namespaces and shapes the callers name
// (as COMMON's readers): named keys are read in the current language through LocalizationManager;
// numbered (packed) texts and the hidden file extension have no source here and throw
// NotSupportedException.
using System;
using System.Windows;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.Library
{
    internal static class ToolLibraryStrings
    {
        public static string WindowDeleteTool { get { return LocalizationManager.GetLocalizedString("WindowDeleteTool"); } }
    }

    internal static class LibraryStrings
    {
        public static string Custom { get { return LocalizationManager.GetLocalizedString("Custom"); } }
    }

    internal static class Tisis
    {
        internal sealed class Lang
        {
            private static readonly Lang s_Instance = new Lang();

            public static Lang Instance { get { return s_Instance; } }

            public string GetString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        }
    }

    /// <summary>The extension of exported (externalised) library operation files: a packed constant.</summary>
    internal static class FileExtensions
    {
        public static string ExtensionFileExternalise { get { throw new NotSupportedException("Packed constant ExtensionFileExternalise is not available."); } }

        public static string ExtensionFileOperation { get { throw new NotSupportedException("Packed constant ExtensionFileOperation is not available."); } }
    }
}

namespace Obnotec.TISIS.Views.CatalogView
{
    internal static class TOpsMessages
    {
        internal enum eMessage
        {
            DSC_FILE_CLOSEFILE_EN
        }

        public static string GetMessage(eMessage _Message, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Message.ToString(), _AllowNotTranslated);
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    internal static class Tr
    {
        public static string _EnableTool { get { return LocalizationManager.GetLocalizedString("_EnableTool"); } }
        public static string _Tool { get { return LocalizationManager.GetLocalizedString("_Tool"); } }
        public static string __ArticleReference { get { return LocalizationManager.GetLocalizedString("__ArticleReference"); } }
    }

    internal static class LocalizationStrings
    {
        public static string GetText(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
    }

    /// <summary>The localisation service of the tools view: numbered texts (packed) and the application's resources.</summary>
    internal static class LocalizationService
    {
        internal sealed class Localization
        {
            public string GetString(int _Id) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }

            /// <summary>The application's main resource dictionary (colours, brushes).</summary>
            public ResourceDictionary GetMainDictionary() { return Application.Current.Resources; }
        }

        private static readonly Localization s_Localization = new Localization();

        public static Localization GetLocalization() { return s_Localization; }
    }
}

namespace Obnotec.TISIS.Views.Tools.ToolNumberEdition
{
    internal enum EnumLocalizationContext
    {
        MsgBox
    }

    internal sealed class TisisApplication
    {
        private static readonly TisisApplication s_Instance = new TisisApplication();

        public static TisisApplication Instance { get { return s_Instance; } }

        public TisisApplication TisisLocalization { get { return this; } }

        /// <summary>The text of a key in a context (the context names the key's section: "MsgBox/key").</summary>
        public string GetString(EnumLocalizationContext _Context, string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Context + "/" + _Key);
        }
    }
}
