using System;

// MainPartInfo names its changed properties through Localizer.GetString(Keys.promise_...): a
// reader of the program's packed strings, which are not in the source. This stand-in keeps the
// callers' signatures and throws when read: no values, no text.
namespace Obnotec.TISIS.Localization.Localizer
{
    internal static class Localizer
    {
        public static string GetString(Obnotec.TISISDiff.Files.Promise.Translations.Keys _Key)
        {
            throw new NotSupportedException("The packed strings are not in the source.");
        }
    }
}

namespace Obnotec.TISISDiff.Files.Promise.Translations
{
    /// <summary>Keys of the packed strings read through Localizer.GetString.</summary>
    internal enum Keys
    {
        promise_IsDiff,
        promise_PartInfos,
        promise_ListPartInfos,
    }
}
