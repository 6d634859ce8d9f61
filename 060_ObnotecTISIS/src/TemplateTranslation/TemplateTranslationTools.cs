using System;
using System.Linq;
using Obnotec.TISIS.Localization.Data;

namespace TISIS.TemplateTranslation
{
    /// <summary>
    /// Translates library texts and templates with the strings of a language of
    /// Obnotec.TISIS.Localization: a text (or, line by line, each line) that is a key of the
    /// language is replaced by its translation.
    /// </summary>
    public static class TemplateTranslationTools
    {
        /// <summary>
        /// A text the language does not hold (or no language) gives the text itself when
        /// _AllowNotTranslated is true, otherwise an empty string, as
        /// LocalizationManager.GetLocalizedString does for keys.
        /// </summary>
        public static string LibsTranslate(string _Text, Language _Language, bool _AllowNotTranslated, bool _ByLine = false)
        {
            if (_Text == null)
                return null;

            if (_ByLine)
            {
                string[] lines = _Text.Split('\n');
                return string.Join("\n", lines.Select(_Line => TranslateLine(_Line, _Language, _AllowNotTranslated)));
            }

            return Translate(_Text, _Language, _AllowNotTranslated);
        }

        /// <summary>
        /// Translates a whole template, by default line by line and keeping the lines the language
        /// does not hold.
        /// </summary>
        public static string TranslateTemplate(string _Template, Language _Language, bool _AllowNotTranslated = true, bool _ByLine = true)
        {
            return LibsTranslate(_Template, _Language, _AllowNotTranslated, _ByLine);
        }

        private static string TranslateLine(string _Line, Language _Language, bool _AllowNotTranslated)
        {
            // A line ending "\r\n" is looked up without its "\r" and gets it back.
            if (_Line.EndsWith("\r", StringComparison.Ordinal))
                return Translate(_Line.Substring(0, _Line.Length - 1), _Language, _AllowNotTranslated) + "\r";

            return Translate(_Line, _Language, _AllowNotTranslated);
        }

        private static string Translate(string _Key, Language _Language, bool _AllowNotTranslated)
        {
            string text = null;
            if (_Language != null && _Language.Strings != null)
                _Language.Strings.TryGetValue(_Key, out text);

            if (string.IsNullOrEmpty(text))
                return _AllowNotTranslated ? _Key : string.Empty;

            return text;
        }
    }
}
