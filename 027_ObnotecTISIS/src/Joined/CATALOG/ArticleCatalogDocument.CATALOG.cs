using System.Collections.ObjectModel;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Members the catalog views name on the article catalog document: the tool support packages of
    /// the machines by machine type (the main view model's MachineToolSupports) and the document data
    /// holding the undo history of the tool position edits.
    /// </summary>
    public partial class ArticleCatalogDocument
    {
        private readonly ArticleCatalogDocumentData m_DocumentData = new ArticleCatalogDocumentData();

        public ObservableDictionary<string, ObservableCollection<SupportPackage>> MyMachineToolSupports
        {
            get { return MainViewModel?.MachineToolSupports; }
        }

        public ArticleCatalogDocumentData DocumentData
        {
            get { return m_DocumentData; }
        }

        /// <summary>The catalog the document shows, whose undo history the menu bar's undo and redo buttons use.</summary>
        public Obnotec.DNCLib.ArticleCatalog.Data.ToolArticleCatalog Content
        {
            get { return ArticleCatalog; }
        }

        /// <summary>The menu bar's transfer button: the transfer dialog (<see cref="ShowTransferDialog"/>).</summary>
        public void Transfer()
        {
            ShowTransferDialog();
        }

        /// <summary>The menu bar's print button: the print dialog (<see cref="ShowPrintDialog"/>).</summary>
        public void Print()
        {
            ShowPrintDialog();
        }

        /// <summary>The menu bar's compare button (<see cref="CompareFile"/>).</summary>
        public void Compare()
        {
            CompareFile();
        }

        /// <summary>The menu bar's convert button (<see cref="ConvertArticleCatalog"/>).</summary>
        public void Convert()
        {
            ConvertArticleCatalog();
        }
    }

    /// <summary>
    /// Data of an article catalog document: the undo history shared by the tool positions editing
    /// window(s) of the document.
    /// </summary>
    public class ArticleCatalogDocumentData
    {
        private readonly CommandManager.CommandManager m_ToolPositionsCommandManager = new CommandManager.CommandManager();

        public CommandManager.CommandManager ToolPositionsCommandManager
        {
            get { return m_ToolPositionsCommandManager; }
        }
    }
}
