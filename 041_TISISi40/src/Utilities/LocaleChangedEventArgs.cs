using System;

namespace TISIS.i40.Utilities
{
    /// <summary>
    /// Carries the locale string exactly as given, with no null or format check.
    /// </summary>
    public class LocaleChangedEventArgs : EventArgs
    {
        public LocaleChangedEventArgs( string _NewLocale )
        {
            NewLocale = _NewLocale;
        }

        /// <summary>
        /// Gets or sets the new locale.
        /// </summary>
        public string NewLocale { get; set; }
    }
}
