using System.Linq;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// What the zone catalogue menu bar asks of its document: whether there is something to save,
    /// the conversion of the zones, and undo/redo that do nothing when there is nothing to undo.
    /// </summary>
    public partial class ZoneCatalogDocument
    {
        /// <summary>The document has unsaved changes (<see cref="IsModified"/>).</summary>
        public bool CanBeSaved()
        {
            return IsModified;
        }

        /// <summary>Converts the catalogue's zones to Q definitions (<see cref="ConvertZone"/>).</summary>
        public void ConvertToQDef()
        {
            ConvertZone();
        }

        /// <summary>Undoes the last change when the history has one.</summary>
        public void UndoSafeCallback()
        {
            if (HistoryCommandManager != null && HistoryCommandManager.CanUndo)
            {
                Undo();
            }
        }

        /// <summary>Redoes the last undone change when the history has one.</summary>
        public void RedoSafeCallback()
        {
            if (HistoryCommandManager != null && HistoryCommandManager.CanRedo)
            {
                Redo();
            }
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The zone catalogue opened last, or null when none is open.</summary>
        public ZoneCatalogDocument CurrentZoneDocument
        {
            get { return Documents != null ? Documents.OfType<ZoneCatalogDocument>().LastOrDefault() : null; }
        }
    }
}

namespace Obnotec.TISIS.Views.ZoneView
{
    /// <summary>
    /// The dialog helper of the zone catalogue menu bar: opening a catalogue goes through the main
    /// view model's open dialog; closing one closes the document first.
    /// </summary>
    internal static class Dialogs
    {
        public static void LoadZoneCatalogDocument(MainViewModel _MainViewModel)
        {
            _MainViewModel.ShowOpenZoneCatalogueDialog();
        }

        public static void LoadZoneCatalogDocument(MainViewModel _MainViewModel, ZoneCatalogDocument _Document)
        {
            if (_Document != null)
            {
                _MainViewModel.CloseDocument(_Document);
            }
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>
    /// The names under which the article catalogue menu bar opens and closes catalogues: the open
    /// dialog (<see cref="ShowOpenArticleCatalogueDialog"/>) and <see cref="CloseDocument"/>.
    /// </summary>
    public partial class MainViewModel
    {
        public void TmpFile_Open()
        {
            ShowOpenArticleCatalogueDialog();
        }

        public void TmpFile_Close(DocumentBase _Document)
        {
            CloseDocument(_Document);
        }
    }
}
