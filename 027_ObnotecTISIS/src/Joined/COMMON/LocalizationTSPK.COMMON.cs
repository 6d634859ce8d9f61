// What the TSPK localization converter names: the language selected in the application (the LCID of the
// current language, 048), the language files of a package being added (its support package's language
// files, read from the package's Language_<LCID>.xml entries), a file's language (LCID) and strings, and a
// string's English text (Name) and text in the file's language (Value).
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.Controls.AddNewArticlePackages;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data.Serialization;

namespace Obnotec.TISIS.Converters
{
    internal static class LocalizationFileLoader
    {
        /// <summary>The LCID of the language selected in the application; -1 when none is.</summary>
        internal static int GetLanguageSelectedIndex()
        {
            Obnotec.TISIS.Localization.Data.Language lCurrent = LocalizationManager.CurrentLanguage;
            return lCurrent != null ? lCurrent.LCID : -1;
        }
    }

    internal static class SerializationFile
    {
        /// <summary>The language files read from the package (none when it has none).</summary>
        internal static IEnumerable<LanguageFile> DeserializeLanguageFile(IEnumerable<LanguageFile> _LanguageFiles)
        {
            return _LanguageFiles ?? Enumerable.Empty<LanguageFile>();
        }
    }

    internal static class LocalizationTSPKNames
    {
        extension(AddSupportPackage _Package)
        {
            /// <summary>The language files of the package (its support package's LanguageFiles).</summary>
            public IEnumerable<LanguageFile> LanguageFiles
            {
                get { return _Package.SupportPackage != null ? _Package.SupportPackage.LanguageFiles : null; }
            }
        }

        extension(LanguageFile _File)
        {
            /// <summary>The file's language (LCID).</summary>
            public int LanguageId
            {
                get { return _File.LCID; }
            }

            /// <summary>The file's strings (Strings).</summary>
            public IEnumerable<LocalizedString> LocalizedStrings
            {
                get { return _File.Strings ?? Enumerable.Empty<LocalizedString>(); }
            }
        }

        extension(LocalizedString _String)
        {
            /// <summary>The string's English text, its key (Name).</summary>
            public string CurrentLanguageName
            {
                get { return _String.Name; }
            }

            /// <summary>The string in the file's language (Value).</summary>
            public string TSPKCurrentLanguageName
            {
                get { return _String.Value; }
            }
        }
    }
}
