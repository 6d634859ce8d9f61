// Stand-in for the editor's resource strings (Properties/Resources.resx: texts and format strings
// of new tool holders), which are not part of the source: every read throws NotSupportedException.
using System;

namespace ArticleEditor.Properties
{
    internal static class Resources
    {
        internal static string NewToolHolderName => throw NotAvailable(nameof(NewToolHolderName));

        internal static string NewToolHolderUseInformation => throw NotAvailable(nameof(NewToolHolderUseInformation));

        internal static string NewToolHolderNameFormatString => throw NotAvailable(nameof(NewToolHolderNameFormatString));

        internal static string ToolHolderNumber2 => throw NotAvailable(nameof(ToolHolderNumber2));

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}
