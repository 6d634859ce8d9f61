// The names the article catalog document calls: its change notification, the
// reload of its file after an outside change (same machine type as the loaded catalog), and
// whether the user changed it (its history reads modified).
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Document
{
    public partial class ArticleCatalogDocument
    {
        private void RaisePropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>Reads the document's file again, for the machine type of the loaded catalog; not added to the recent files.</summary>
        private bool ReloadFile()
        {
            if (string.IsNullOrEmpty(FileName))
            {
                return false;
            }
            EnumMachineType lMachineType = ArticleCatalog == null ? EnumMachineType.UNKNOWN : ArticleCatalog.Type;
            return Open(FileName, lMachineType, false);
        }

        /// <summary>True when the catalog holds changes not saved yet.</summary>
        public bool ModifiedByUser
        {
            get { return ArticleCatalog != null && ArticleCatalog.HistoryHandler != null && ArticleCatalog.HistoryHandler.IsModified; }
        }
    }
}
