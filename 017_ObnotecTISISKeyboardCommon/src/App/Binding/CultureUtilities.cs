using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace App.Binding
{
    /// <summary>
    /// Cultures offered by the keyboards: the cultures of a kind, and the languages (upper-case
    /// two-letter codes) for which this user has an input layout installed.
    /// </summary>
    internal static class CultureUtilities
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetKeyboardLayoutList(int nBuff, [Out] IntPtr[] lpList);

        public static readonly HashSet<string> Supported = InstalledLanguages();

        public static CultureInfo[] GetCultures(CultureTypes _CultureTypes)
        {
            return CultureInfo.GetCultures(_CultureTypes);
        }

        private static HashSet<string> InstalledLanguages()
        {
            HashSet<string> languages = new HashSet<string>();
            IntPtr[] layouts = new IntPtr[GetKeyboardLayoutList(0, null)];
            int count = GetKeyboardLayoutList(layouts.Length, layouts);
            for (int i = 0; i < count; i++)
            {
                // The low word of a layout handle is its language id.
                try
                {
                    languages.Add(new CultureInfo((int)((long)layouts[i] & 0xFFFF)).TwoLetterISOLanguageName.ToUpper());
                }
                catch (CultureNotFoundException)
                {
                }
            }
            return languages;
        }
    }
}
