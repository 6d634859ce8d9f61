// The language files of a support package as the supports loading and the support management read them:
// the package's files and translations are its LanguageFiles; a language file's language is its LCID and its
// localized strings are its Strings.
using System.Collections.ObjectModel;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS
{
    public static class SupportPackageLanguagesExtensions
    {
        extension(SupportPackage _Package)
        {
            /// <summary>The package's language files (LanguageFiles).</summary>
            public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<LanguageFile> File
            {
                get { return _Package.LanguageFiles; }
            }

            /// <summary>The package's translations (LanguageFiles).</summary>
            public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<LanguageFile> Translation
            {
                get { return _Package.LanguageFiles; }
            }
        }

        extension(LanguageFile _File)
        {
            /// <summary>The language of the file (LCID).</summary>
            public int Language
            {
                get { return _File.LCID; }
            }

            /// <summary>The localized strings of the file (Strings).</summary>
            public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<LocalizedString> LocalizedString
            {
                get { return _File.Strings; }
            }
        }

        extension(LocalizedString _String)
        {
            /// <summary>The id of the localized string (Name).</summary>
            public string Id
            {
                get { return _String.Name; }
            }
        }
    }
}
