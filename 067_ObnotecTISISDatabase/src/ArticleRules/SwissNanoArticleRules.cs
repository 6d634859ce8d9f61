/*
 * Extends ArticleRulesBase without overriding or adding anything, so all of its behaviour is
 * inherited.
 */
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
    public class SwissNanoArticleRules : ArticleRulesBase
    {
        public SwissNanoArticleRules()
        {
        }

        /// <summary>
        /// Passes its six arguments unchanged and in the same order to the base constructor and
        /// adds no setup of its own.
        /// </summary>
        public SwissNanoArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
        }
    }
}
