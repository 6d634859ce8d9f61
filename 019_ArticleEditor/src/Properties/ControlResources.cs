// Stand-in for the resource strings of the tool holder panel (ArticleEditor.Resources: titles of
// the translation dialogs, filter of the image dialog), which are not part of the source: every
// read throws NotSupportedException.
using System;

namespace ArticleEditor
{
    internal static class Resources
    {
        internal static string Position_Description_TranslationTitle_Message => throw NotAvailable(nameof(Position_Description_TranslationTitle_Message));

        internal static string Position_Name_TranslationTitle_Message => throw NotAvailable(nameof(Position_Name_TranslationTitle_Message));

        internal static string Position_UsageInformations_TranslationTitle_Message => throw NotAvailable(nameof(Position_UsageInformations_TranslationTitle_Message));

        internal static string Position_ImageButton_FileDialog_Filter => throw NotAvailable(nameof(Position_ImageButton_FileDialog_Filter));

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}
