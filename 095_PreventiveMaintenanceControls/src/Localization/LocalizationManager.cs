using System;

namespace TISIS.Forms.Localization
{
    /// <summary>
    /// The localization manager as the views of this library reach it (LocalizationManager.Instance):
    /// its LanguageChanged is the one of Obnotec.TISIS.Localization.LocalizationManager.
    /// </summary>
    internal sealed class LocalizationManager
    {
        internal static LocalizationManager Instance { get; } = new LocalizationManager();

        private LocalizationManager()
        {
        }

        public event EventHandler<EventArgs> LanguageChanged
        {
            add { Obnotec.TISIS.Localization.LocalizationManager.LanguageChanged += value; }
            remove { Obnotec.TISIS.Localization.LocalizationManager.LanguageChanged -= value; }
        }
    }
}
