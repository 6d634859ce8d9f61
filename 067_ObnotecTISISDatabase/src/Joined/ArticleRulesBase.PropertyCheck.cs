// The rule check of one article as the main program's list
// converter runs it (ListViewItemEnabledConverter): the tool type, catalog and numeration the
// article must match, and ToolArticleRules, which adds the current article, the current program
// number and the use of the article on other programs.
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database.ArticleRules
{
    public partial class ArticleRulesBase
    {
        /// <summary>Tool type the article must have.</summary>
        public int TypeOfTool { get; set; }

        /// <summary>Number (path) of the tool catalog that must hold the article.</summary>
        public int ToolCatalogNumber { get; set; }

        /// <summary>Numeration mode of the program the article is checked for.</summary>
        public int NumerationMode { get; set; }

        /// <summary>
        /// True when the article passes the rules for the catalog <paramref name="_CatalogNumber"/>:
        /// it has the tool type of the rules, the catalog is the rules' catalog and, when the
        /// rules' file has that catalog, the catalog holds the article.
        /// </summary>
        public virtual bool CheckProperty(int _CatalogNumber, ToolArticle _ToolArticle)
        {
            if (_ToolArticle == null)
            {
                return false;
            }
            if (_ToolArticle.ToolType != TypeOfTool || _CatalogNumber != ToolCatalogNumber)
            {
                return false;
            }
            ToolCatalog l_Catalog = File == null ? null : File.ToolCatalogs.FirstOrDefault(_Catalog => _Catalog.Path == ToolCatalogNumber);
            return l_Catalog == null || l_Catalog.ToolArticles.Contains(_ToolArticle);
        }
    }

    /// <summary>The rules of one tool article chosen for a program.</summary>
    public class ToolArticleRules : ArticleRulesBase
    {
        /// <summary>Tool type of the program.</summary>
        public int ToolType { get; set; }

        /// <summary>Number of the current article, which does not count as another use.</summary>
        public int ArticleNumber { get; set; }

        /// <summary>Number of the current program, whose use of the article does not count.</summary>
        public int CurrentProgramNumber { get; set; }

        /// <summary>When true, an article used on another program is refused.</summary>
        public bool InUseOnOtherProgram { get; set; }

        public override bool CheckProperty(int _CatalogNumber, ToolArticle _ToolArticle)
        {
            if (!base.CheckProperty(_CatalogNumber, _ToolArticle) || _ToolArticle.ToolType != ToolType)
            {
                return false;
            }
            if (InUseOnOtherProgram && _ToolArticle.Number != ArticleNumber && MachineArticles != null)
            {
                // The same article number on the path of another program is a use on another program.
                return !MachineArticles.Any(_Article => _Article != _ToolArticle && _Article.Number == _ToolArticle.Number && _Article.PathNumber != CurrentProgramNumber);
            }
            return true;
        }
    }
}
