// The raw ISO tab closes its document through the main view-model; the quick
// help opens the full ISO help on the word under the caret; the edition view's library flyout
// shows the operation library of the library manager.
using System.Xml.Serialization;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Help;

namespace Obnotec.TISIS.Views.RawISOEditorView.RawISOEditorFileRibbon
{
    /// <summary>Closing of a document whose save was settled.</summary>
    internal static class FileSaveControl
    {
        /// <summary>Closes the document and its views (<see cref="MainViewModel.CloseDocument"/>).</summary>
        public static void CloseDocument(MainViewModel _MainViewModel, DocumentBase _Document)
        {
            if (_MainViewModel != null && _Document != null)
                _MainViewModel.CloseDocument(_Document);
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>Opens the full ISO help on the word under the caret of the view's editors.</summary>
        public void OpenISOEditorView(ISOTextEditor.ProgramEditor _Editor)
        {
            MainViewModel?.ShowFullHelp(EnumHelpType.ISOFULL, ActiveView?.CurrentWord);
        }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>The operation library of the application's library manager (not saved with the settings).</summary>
        [XmlIgnore]
        public object LibraryManager_OperationLibraryManager => MainViewModel.Instance?.LibraryManager?.OperationLibrary;
    }
}
