// The texts and messages of the program document's ISO analysis plot
// (ProgramDocumentBase.RunIsoAnalysis.cs): the text keys (their names), their translation through the localization
// manager, the error box, and the version of the document's project.
using System.Windows;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Document
{
    /// <summary>Keys of the plot's texts.</summary>
    public static class LocalizeString
    {
        public const string TAB_DOC_PGM_Generate_Controle_Simulator = "TAB_DOC_PGM_Generate_Controle_Simulator";
        public const string TAB_DOC_PGM_Trajectoire_Controle_Simulateur = "TAB_DOC_PGM_Trajectoire_Controle_Simulateur";
        public const string isoAnalyzerFailed = "isoAnalyzerFailed";
        public const string manual_not_available = "manual_not_available";
        public const string version_process = "version_process";
    }

    /// <summary>Translates text keys (each key of a text joined with blanks is translated on its own).</summary>
    public static class Localize
    {
        public static string GetText(string _Keys)
        {
            if (string.IsNullOrEmpty(_Keys))
                return _Keys;
            string[] keys = _Keys.Split(' ');
            for (int i = 0; i < keys.Length; i++)
                keys[i] = LocalizationManager.GetLocalizedString(keys[i], true);
            return string.Join(" ", keys);
        }
    }

    /// <summary>Shows the document's error messages.</summary>
    public static class ClbMessage
    {
        public static MessageBoxResult Error(string _Message)
        {
            return MessageBox.Show(_Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The version of the document's project (its part's template version; 0 without part).</summary>
        protected static int GetVersionProject(ProgramDocumentBase _Document)
        {
            return _Document != null && _Document.File != null && _Document.File.Header != null ? _Document.File.Header.TemplateVersion : 0;
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>Shows the document's message boxes (text, buttons, image; no caption).</summary>
    public static class Eng
    {
        public static MessageBoxResult OMsgBox(string _Text, MessageBoxButton _Buttons, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, string.Empty, _Buttons, _Image);
        }
    }
}
