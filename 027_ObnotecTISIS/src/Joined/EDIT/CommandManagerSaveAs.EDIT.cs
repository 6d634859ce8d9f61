// Ctrl+F12 of the sub-program editor asks the document's command manager whether
// it can save as, and to save as: the document of the command manager (the open sub-program document
// whose command manager it is) is saved under a new name.
using System.Linq;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.DocumentView.SubProgramEditor
{
    internal static class CommandManagerSaveAsForms
    {
        extension(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            /// <summary>True when an open sub-program document has this command manager.</summary>
            public bool CanSaveAs()
            {
                return FindDocument(_CommandManager) != null;
            }

            /// <summary>Saves the document of this command manager under a new name (false when none is open).</summary>
            public bool SaveAs()
            {
                SubProgramEditorDocument l_Document = FindDocument(_CommandManager);
                return l_Document != null && l_Document.SaveAs();
            }
        }

        private static SubProgramEditorDocument FindDocument(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            MainViewModel l_MainViewModel = MainViewModel.Instance;
            if (_CommandManager == null || l_MainViewModel == null || l_MainViewModel.Documents == null)
                return null;
            return l_MainViewModel.Documents.OfType<SubProgramEditorDocument>().FirstOrDefault(_Document => _Document.CommandManager == _CommandManager);
        }
    }
}
