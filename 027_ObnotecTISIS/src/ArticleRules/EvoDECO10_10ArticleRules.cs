using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.ArticleRules
{
    /// <summary>
    /// Adds no rules of its own; every tool-article rule for this machine model comes from
    /// ArticleRulesBase, so behaviour changes belong in the base class.
    /// </summary>
    public class EvoDECO10_10ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public EvoDECO10_10ArticleRules()
            : base()
        {

        }

        /// <summary>
        /// Inicializa el documento a partir de las posiciones y el artículo de un documento external
        /// </summary>
        /// <param name="_Document"></param>
        public EvoDECO10_10ArticleRules(ProgramDocument _Document, Program _Program, ToolArticle _ToolArticle)
            : base(_Document, _Program, _ToolArticle)
        {

        }

    }
}
