// Stand-in for the editor's table of localization keys of the validation messages
// (Translations.Instance), whose values are not part of the source: every read throws
// NotSupportedException.
using System;

namespace ArticleEditor
{
    internal sealed class Translations
    {
        private static readonly Translations s_Instance = new Translations();

        private Translations()
        {
        }

        public static Translations Instance
        {
            get { return s_Instance; }
        }

        public string ValidationDirectoryDoesNotExist => throw NotAvailable(nameof(ValidationDirectoryDoesNotExist));

        public string ValidationFirstRange => throw NotAvailable(nameof(ValidationFirstRange));

        public string ValidationSecondRange => throw NotAvailable(nameof(ValidationSecondRange));

        public string ValidationToolHolderSupportNumberTaken => throw NotAvailable(nameof(ValidationToolHolderSupportNumberTaken));

        public string ValidationValidatingTypeNotSupported => throw NotAvailable(nameof(ValidationValidatingTypeNotSupported));

        public string ValidationValueOutOfRange => throw NotAvailable(nameof(ValidationValueOutOfRange));

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Translation key " + _Name + " is not available.");
        }
    }
}
