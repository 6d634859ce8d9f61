/*
 * Rules type for EvoDECO16_10 whose whole behavior is inherited from ArticleRulesBase; it only
 * gives the base class two ways to be constructed.
 */
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;
using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Database.ArticleRules
{
    public class EvoDECO16_10ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Relies on the base class's parameterless constructor and sets nothing here.
        /// </summary>
        public EvoDECO16_10ArticleRules() { }

        /// <summary>
        /// Hands the machine, part file, catalog, article and both collections straight to the base
        /// constructor, which does any validation.
        /// </summary>
        public EvoDECO16_10ArticleRules(
            MachineBase _Machine,
            PartFile _File,
            ToolCatalog _ToolCatalog,
            ToolArticle _ToolArticle,
            ObservableCollection<ToolArticle> _Articles,
            ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        { }
    }
}
