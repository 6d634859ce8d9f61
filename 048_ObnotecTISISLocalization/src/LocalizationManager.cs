using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.TISIS.Localization.Data;
using Obnotec.TISIS.Localization.Data.Serialization;

namespace Obnotec.TISIS.Localization
{
    /// <summary>
    /// Holds the loaded languages and the current one, and gives the translated text of a key in
    /// the current language.
    /// </summary>
    public static partial class LocalizationManager
    {
        private static readonly ObservableCollection<Language> _Languages = new ObservableCollection<Language>();
        /// <summary>
        /// Until language files are loaded and a language is chosen, an empty English language:
        /// callers may read CurrentLanguage (e.g. its LCID) at start-up, and lookups take the miss
        /// path.
        /// </summary>
        private static Language _CurrentLanguage = new Language(new LanguageFile { LCID = 9 });

        /// <summary>
        /// Raised when CurrentLanguage is set to another language.
        /// </summary>
        public static event EventHandler<EventArgs> LanguageChanged;

        /// <summary>
        /// Loaded languages, one per LCID.
        /// </summary>
        public static ObservableCollection<Language> Languages
        {
            get { return _Languages; }
        }

        /// <summary>
        /// Language the texts are taken from; null until an application sets it.
        /// </summary>
        public static Language CurrentLanguage
        {
            get { return _CurrentLanguage; }
            set
            {
                if (_CurrentLanguage != value)
                {
                    _CurrentLanguage = value;
                    LanguageChanged?.Invoke(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Text of <paramref name="_Key"/> in the current language. A key that has no text there
        /// (unknown, or an empty value) gives the key itself when <paramref name="_AllowNotTranslated"/>
        /// is true, otherwise an empty string.
        /// </summary>
        public static string GetLocalizedString(string _Key, bool _AllowNotTranslated = false)
        {
            string text = null;
            if (_Key != null && _CurrentLanguage != null)
            {
                _CurrentLanguage.Strings.TryGetValue(_Key, out text);
            }
            if (string.IsNullOrEmpty(text))
            {
                return _AllowNotTranslated ? _Key : string.Empty;
            }
            return text;
        }

        public static string GetString(string _Key, bool _AllowNotTranslated = false)
        {
            return GetLocalizedString(_Key, _AllowNotTranslated);
        }

        public static string Translate(string _Key, bool _AllowNotTranslated)
        {
            return GetLocalizedString(_Key, _AllowNotTranslated);
        }

        public static string GetText(string _Key, bool _AllowNotTranslated)
        {
            return GetLocalizedString(_Key, _AllowNotTranslated);
        }

        /// <summary>
        /// The language of <paramref name="_LCID"/>; else a loaded language of the same neutral
        /// culture (1033 en-US gives English, LCID 9); else English; else the first loaded
        /// language. Null only when no language is loaded.
        /// </summary>
        public static Language GetLanguageFromLCID(int _LCID)
        {
            Language language = _Languages.FirstOrDefault(_Language => _Language.LCID == _LCID);
            if (language != null)
            {
                return language;
            }

            string isoName = null;
            try
            {
                isoName = CultureInfo.GetCultureInfo(_LCID).TwoLetterISOLanguageName;
            }
            catch (CultureNotFoundException)
            {
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            if (isoName != null)
            {
                language = _Languages.FirstOrDefault(_Language => _Language.Culture != null
                    && _Language.Culture.TwoLetterISOLanguageName == isoName);
                if (language != null)
                {
                    return language;
                }
            }

            return _Languages.FirstOrDefault(_Language => _Language.LCID == (int)EnumLanguageType.English)
                ?? _Languages.FirstOrDefault();
        }

        /// <summary>
        /// Reads every language file (*.xml, root element Language) under <paramref name="_Path"/>
        /// and its subfolders, in path order, into Languages: a file joins the language of its LCID
        /// or starts a new one. XML files of another kind are skipped.
        /// </summary>
        public static void AddLanguageFilesRecursive(string _Path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(LanguageFile));
            string[] files = Directory.GetFiles(_Path, "*.xml", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                LanguageFile languageFile;
                try
                {
                    using (FileStream stream = File.OpenRead(file))
                    {
                        languageFile = (LanguageFile)serializer.Deserialize(stream);
                    }
                }
                catch (InvalidOperationException _Ex)
                {
                    Logger.Instance.WriteExceptionToLogWithMsg("LocalizationManager.AddLanguageFilesRecursive: " + file, _Ex);
                    continue;
                }

                Language language = _Languages.FirstOrDefault(_Language => _Language.LCID == languageFile.LCID);
                if (language != null)
                {
                    language.AddLanguageFile(languageFile);
                }
                else
                {
                    _Languages.Add(new Language(languageFile));
                }
            }
        }
    }
}
