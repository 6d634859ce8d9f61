using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Views.DocumentView.Article;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The article catalog views name the catalog being edited the main view model's Project: its
    /// articles (ArticleCatalog), the machine it is written for (InfoMachine) and its undo history
    /// (CommandManager). It is the catalog of the selected catalog view, else the last opened one.
    /// The tools templates name the part of the shown program the main view model's Part.
    /// </summary>
    public partial class MainViewModel
    {
        public CatalogProject Project
        {
            get
            {
                ArticleCatalogDocument lDocument = (SelectedView as CatalogDocumentView)?.Document
                                                   ?? Documents?.OfType<ArticleCatalogDocument>().LastOrDefault();
                return lDocument?.ArticleCatalog == null ? null : new CatalogProject(lDocument.ArticleCatalog);
            }
        }

        /// <summary>
        /// The part file of the program document shown in the selected view (the tools templates
        /// read its catalogs and group their edits in its history); null when no program is shown.
        /// </summary>
        public Obnotec.DNCLib.Part.Data.PartFile Part
        {
            get { return (SelectedView as Obnotec.TISIS.Views.DocumentView.DocumentView)?.Document?.File; }
        }
    }

    /// <summary>
    /// View of an opened article catalog under the names the catalog views use.
    /// </summary>
    public class CatalogProject
    {
        private readonly ToolArticleCatalog m_Catalog;

        public CatalogProject(ToolArticleCatalog _Catalog)
        {
            m_Catalog = _Catalog;
            InfoMachine = new CatalogMachineInfo(_Catalog);
        }

        public ObservableTrackableCollection<GenericToolArticle> ArticleCatalog
        {
            get { return m_Catalog.MachineToolArticles; }
            set { m_Catalog.MachineToolArticles = value; }
        }

        public CatalogMachineInfo InfoMachine { get; }

        public Obnotec.TISIS.CommandManager.CommandManager CommandManager
        {
            get { return m_Catalog.CommandManager; }
        }
    }

    /// <summary>
    /// Machine type and unit of an opened article catalog (its information block).
    /// </summary>
    public class CatalogMachineInfo
    {
        private readonly ToolArticleCatalog m_Catalog;

        public CatalogMachineInfo(ToolArticleCatalog _Catalog)
        {
            m_Catalog = _Catalog;
        }

        public EnumMachineType Machinetype
        {
            get { return m_Catalog.Informations.MachineType; }
        }

        public EnumUnit Unit
        {
            get { return m_Catalog.Informations.Unit; }
        }
    }
}
