/*
 * Rules type for SwissDECO36 that inherits all behavior from ArticleRulesBase and defines only its
 * two constructors.
 */
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules {
    public class SwissDECO36_ArticleRules : ArticleRulesBase {

        /// <summary>
        /// Leaves initialization to the parameterless base constructor.
        /// </summary>
        public SwissDECO36_ArticleRules() {}

        /// <summary>
        /// Passes all six arguments through to the base constructor unchanged; nothing is stored or
        /// checked here.
        /// </summary>
        public SwissDECO36_ArticleRules(
            MachineBase _Machine,
            PartFile _File,
            ToolCatalog _ToolCatalog,
            ToolArticle _ToolArticle,
            ObservableCollection<ToolArticle> _Articles, 
            ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)

    {
        }
    }

}
