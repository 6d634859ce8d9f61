// The file ribbon commands of the raw ISO editor, joined to the main view model's
// file dialogs and the document's save and transfer.
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.RawISOEditorView.RawISOEditorFileRibbon
{
    internal static class ISOEditorMenuCommands
    {
        /// <summary>Shows the open dialog (<see cref="MainViewModel.OpenFile"/>).</summary>
        internal static void OpenExecuted(MainViewModel _MainViewModel)
        {
            _MainViewModel.OpenFile();
        }

        /// <summary>Shows the new program dialog (<see cref="MainViewModel.ShowNewProgramDialog"/>).</summary>
        internal static void NewExecuted(MainViewModel _MainViewModel)
        {
            _MainViewModel.ShowNewProgramDialog();
        }

        /// <summary>Saves the document; false when it was not saved.</summary>
        internal static bool SaveExecuted(RawISOEditorDocument _Document)
        {
            return _Document.Save();
        }

        /// <summary>Shows the dialog that sends the document to a machine.</summary>
        internal static void TransferExecuted(RawISOEditorDocument _Document)
        {
            _Document.ShowTransferDialog();
        }
    }
}
