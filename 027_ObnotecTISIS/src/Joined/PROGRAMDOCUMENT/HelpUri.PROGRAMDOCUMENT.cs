// The help page address the program document shows for the ISO function at the caret
// (ProgramDocumentBase.Synchronization.cs GetHelpUrl: HelpUri.GetHelpUriFromDocument(this, type, currentIsoHelpIdent,
// Settings.CurrentSettings.Language)): the main window's help manager's page of that name, type and language.
using System;
using Obnotec.TISIS.Help;

namespace Obnotec.TISIS.Document
{
    /// <summary>The help page addresses of the documents.</summary>
    public static class HelpUri
    {
        /// <summary>The address of the help page <paramref name="_Ident"/> of the type in the language (LCID); null when the page is unknown or there is no main view model.</summary>
        public static Uri GetHelpUriFromDocument(ProgramDocumentBase _Document, EnumHelpType _Type, string _Ident, int _Language)
        {
            MainViewModel mainViewModel = _Document.MainViewModel ?? MainViewModel.Instance;
            if (mainViewModel == null || mainViewModel.HelpManager == null)
                return null;
            return mainViewModel.HelpManager.GetURLFromName(_Type, _Ident, _Language);
        }
    }
}
