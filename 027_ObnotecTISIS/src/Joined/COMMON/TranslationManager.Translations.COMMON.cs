// The support packages' files the main view model hands to the translation, gathered per language
// (TranslationManager.GetTranslations(language).Add(file)).
using System.Collections;
using System.Collections.Generic;

namespace Obnotec.TISIS
{
    internal sealed partial class TranslationManager
    {
        private static readonly Dictionary<object, ArrayList> s_Translations = new Dictionary<object, ArrayList>();

        /// <summary>The files to translate into the language (created empty on first use).</summary>
        public static IList GetTranslations(object _Language)
        {
            object key = _Language ?? string.Empty;
            lock (s_Translations)
            {
                ArrayList files;
                if (!s_Translations.TryGetValue(key, out files))
                {
                    files = new ArrayList();
                    s_Translations.Add(key, files);
                }
                return files;
            }
        }
    }
}
