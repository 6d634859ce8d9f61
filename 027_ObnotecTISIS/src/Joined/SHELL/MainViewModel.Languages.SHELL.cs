// The main program's language files: the start (App) takes its language from the loaded languages
// (GetLanguageFromLCID), so they are loaded first, as the compare program's InitLanguages loads them.
using System;
using System.IO;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>Loads the language files of the program folder's Languages folder and its subfolders.</summary>
        public void InitLanguages()
        {
            string l_LanguagesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
            if (Directory.Exists(l_LanguagesFolder))
            {
                LocalizationManager.AddLanguageFilesRecursive(l_LanguagesFolder);
            }
        }
    }
}
