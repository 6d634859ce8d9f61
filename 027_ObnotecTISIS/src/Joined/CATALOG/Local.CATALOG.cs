// The zone menu bar reads a text of the TISIS texts by its key: Local.Stringify(EnumLocalSource.TISIS, key).
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS
{
    /// <summary>The text sources a key is read from.</summary>
    public enum EnumLocalSource
    {
        TISIS = 0,
    }

    internal partial class Local
    {
        /// <summary>The text of the key in the current language (all sources share the application's texts).</summary>
        public static string Stringify(EnumLocalSource _Source, string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key);
        }
    }
}
