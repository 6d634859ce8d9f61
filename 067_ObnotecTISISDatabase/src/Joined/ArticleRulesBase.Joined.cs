using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Names under which the machine rules read the rule inputs: each stands for the declared
    /// property that holds the same value.
    /// </summary>
    public partial class ArticleRulesBase
    {
        public ObservableCollection<ToolSystemDisplay> ToolSystemDisplays { get => ToolSystems; set => ToolSystems = value; }

        public ToolCatalog ToolCatalog { get => UsedToolCatalog; set => UsedToolCatalog = value; }

        public ObservableCollection<ToolArticle> Articles { get => MachineArticles; set => MachineArticles = value; }

        public ObservableCollection<ToolArticle> ToolArticles { get => MachineArticles; set => MachineArticles = value; }

        public ToolArticle ToolArticle { get => UsedToolArticle; set => UsedToolArticle = value; }

        /// <summary>The article being added (the used tool article).</summary>
        protected ToolArticle ArticleAdd => UsedToolArticle;

        protected ToolArticle mToolArticle => UsedToolArticle;

        protected MachineBase m_Machine => Machine;

        protected ToolCatalog m_ToolCatalog => UsedToolCatalog;

        protected ToolArticle m_ToolArticle => UsedToolArticle;

        protected ObservableCollection<ToolArticle> m_Articles => MachineArticles;

        protected ObservableCollection<ToolSystemDisplay> m_ToolSystemDisplays => ToolSystems;

        protected MachineBase _Machine => Machine;

        protected ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays => ToolSystems;

        protected ToolCatalog _ToolCatalog => UsedToolCatalog;

        protected ObservableCollection<ToolArticle> _Articles => MachineArticles;

        protected ToolArticle _ToolArticle => UsedToolArticle;

        protected void SetPositionEnable(PositionDisplay _PositionDisplay, bool _Enable)
        {
            _PositionDisplay.UsablePosition = _Enable;
        }

        protected void SetToolArticleEnable(ToolArticle _Article, bool _Enable)
        {
            _Article.UsableToolArticle = _Enable;
        }

        protected ObservableCollection<ToolSystemDisplay> GetToolSystemDisplays() => ToolSystems;

        protected ToolCatalog GetToolCatalog() => UsedToolCatalog;

        protected ObservableCollection<ToolArticle> GetToolArticles() => MachineArticles;

        protected ToolArticle GetToolArticle() => UsedToolArticle;

        protected MachineBase GetMachine() => Machine;
    }

    /// <summary>
    /// The placement test of two articles the machine rules run against the catalog's articles.
    /// </summary>
    internal static class ArticleRulesFactory
    {
        internal static bool SecondaryPositionUsable(ToolArticle _ToolArticle, ToolArticle _CatalogArticle)
        {
            return ArticleCompatibility.AreCompatible(_ToolArticle, _CatalogArticle);
        }
    }
}
