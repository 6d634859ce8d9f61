using System.Globalization;

using Obnotec.TISIS.Localization.Data.Serialization;


namespace ArticleEditor.ViewModels
{
    /// <summary>
    /// Pairs one translated string with the language file it came from, plus a display name and
    /// flag path derived from that file's LCID.
    /// </summary>
    public class LocalizedStringViewModel : ViewModelBase
    {
        private LanguageFile langFile;
        private LocalizedString locString;

        private string langName;
        private string flagImagePath;


        public LocalizedStringViewModel(LanguageFile _LanguageFile, LocalizedString _LocalizedString)
        {
            langFile = _LanguageFile;
            locString = _LocalizedString;

            // NativeName is the language's name in that language itself. GetCultureInfo throws for
            // an LCID with no known culture.
            langName = CultureInfo.GetCultureInfo(langFile.LCID).NativeName;
            // The flag image is looked up by the numeric LCID, so a file with LCID 7 expects
            // /Resources/Images/Flags/7.png.
            flagImagePath = string.Format("/Resources/Images/Flags/{0}.png", LanguageFile.LCID);
        }


        public LanguageFile LanguageFile
        {
            get => langFile;
            set
            {
                // Replacing the file later does not recompute LanguageName or FlagImagePath; those
                // keep the values from construction.
                langFile = value;
                PerformPropertyChangeWithoutCommand(nameof(LanguageFile));
            }
        }


        public string LanguageName
        {
            get => langName;
            set
            {
                langName = value;
                PerformPropertyChangeWithoutCommand(nameof(LanguageName));
            }
        }


        public string FlagImagePath
        {
            get => flagImagePath;
            set
            {
                flagImagePath = value;
                PerformPropertyChangeWithoutCommand(nameof(FlagImagePath));
            }
        }


        public LocalizedString LocalizedString
        {
            get => locString;
            set
            {
                locString = value;
                PerformPropertyChangeWithoutCommand(nameof(LocalizedString));
            }
        }
    }
}
