namespace Obnotec.TISIS.ArticleRules
{
    using Document;
    using DNCLib.Part.Data;

    /// <summary>
    /// Adds no rules of its own; both constructors only pass through to ArticleRulesBase, so
    /// behaviour for this lathe is whatever the base rules define.
    /// </summary>
    public class SwissNanoArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SwissNanoArticleRules"/>.
        /// </summary>
        public SwissNanoArticleRules()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SwissNanoArticleRules"/>.
        /// </summary>
        public SwissNanoArticleRules(ProgramDocument _Document, Program _Program, ToolArticle _ToolArticle)
            : base(_Document, _Program, _ToolArticle)
        {
        }
    }
}
