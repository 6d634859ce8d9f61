using System.Globalization;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// The names the keyboard controls call: the culture of the foreground window's layout, the
    /// layout loaded for a culture, and the request that switches the focused window to it.
    /// </summary>
    internal partial class KeyboardLayout2
    {
        public static CultureInfo GetActiveCulture()
        {
            return GetCurrentKeyboardLayout();
        }

        public static KeyboardLayout2 FromCulture(CultureInfo _Culture)
        {
            return Load(_Culture);
        }

        public void RequestLanguageChange()
        {
            Activate();
        }
    }
}
