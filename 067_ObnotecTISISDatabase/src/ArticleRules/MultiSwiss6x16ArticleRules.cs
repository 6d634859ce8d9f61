/*
 * Subclasses ArticleRulesBase without adding any members, so every behaviour of these rules comes
 * from the base class.
 */
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
    public class MultiSwiss6x16ArticleRules : ArticleRulesBase
    {
        public MultiSwiss6x16ArticleRules()
        {
        }

        /// <summary>
        /// Hands all six arguments to the base constructor unchanged and in the same order.
        /// </summary>
        public MultiSwiss6x16ArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
        }
    }
}
