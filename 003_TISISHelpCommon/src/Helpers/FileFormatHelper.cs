/*
 * Maps a help format to the file extensions that can hold it, as an extension method on
 * EnumHelpFormat.
 */
using System;
using TISIS.Help.Common.Help;

namespace TISIS.Help.Common.Helpers
{
    public static class FileFormatHelper
    {
        public static string[] GetExtensions(this EnumHelpFormat _Format)
        {
            switch (_Format)
            {
                case EnumHelpFormat.Pdf:
                    return new[] { ".pdf" };
                case EnumHelpFormat.Html:
                    // Html has two spellings, so callers must check every entry, not only the
                    // first.
                    return new[] { ".html", ".htm" };
                // A value outside both members gives an empty array, not null.
                default:
                    return Array.Empty<string>();
            }
        }
    }
}
