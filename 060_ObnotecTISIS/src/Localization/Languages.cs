using System.Collections.Generic;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;

namespace Obnotec.TISIS.Common
{
    /// <summary>
    /// The languages loaded by LocalizationManager.
    /// </summary>
    internal static class Languages
    {
        public static IEnumerable<Language> GetLanguageDcrCollection()
        {
            return LocalizationManager.Languages;
        }
    }
}
