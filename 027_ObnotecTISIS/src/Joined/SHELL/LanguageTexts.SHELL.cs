// The texts the file menu, the pilot settings and the raw ISO document read under
// Obnotec.TISIS.Language: titles of the logged user actions, messages and resource texts by key,
// read in the current language (LocalizationManager).
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Language
{
    /// <summary>Titles of the user actions the event log records.</summary>
    public enum EnumUserResource
    {
        TITLE_NEW,
        TITLE_SAVE,
        TITLE_SAVE_AS,
        TITLE_CLOSE,
        TITLE_SEND,
        TITLE_RETRIEVE,
        TITLE_APPLIQUER,
    }

    public static class Language
    {
        public static string GetMessage(string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }

    public static class Lang
    {
        public static string usrMacroEx
        {
            get { return LocalizationManager.GetLocalizedString(nameof(usrMacroEx)); }
        }
    }
}

namespace Obnotec.TISIS.Language.Properties
{
    public static class Resources
    {
        public static string All_ISOFILEDESC
        {
            get { return LocalizationManager.GetLocalizedString(nameof(All_ISOFILEDESC)); }
        }

        public static string NewFile
        {
            get { return LocalizationManager.GetLocalizedString(nameof(NewFile)); }
        }

        public static string NewFile_Sufix
        {
            get { return LocalizationManager.GetLocalizedString(nameof(NewFile_Sufix)); }
        }
    }
}
