// Names the catalog views call on their documents, joined to the members that
// hold them.
namespace Obnotec.TISIS.Document
{
    public partial class ArticleCatalogDocument
    {
        /// <summary>The name shown for the document (<see cref="DocumentBase.GetDisplayFilename"/>).</summary>
        public string Name => GetDisplayFilename();

        /// <summary>Closes the document and its views, without asking to save (<see cref="MainViewModel.CloseDocument"/>).</summary>
        public void Close()
        {
            MainViewModel?.CloseDocument(this);
        }

        protected override Obnotec.TISIS.CommandManager.CommandManager HistoryCommandManager
        {
            get { return CommandManager; }
        }
    }

    public partial class ZoneCatalogDocument
    {
        /// <summary>The name shown for the document (<see cref="DocumentBase.GetDisplayFilename"/>).</summary>
        public string Name => GetDisplayFilename();

        protected override Obnotec.TISIS.CommandManager.CommandManager HistoryCommandManager
        {
            get { return HistoryManager; }
        }
    }
}
