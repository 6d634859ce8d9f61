/*
 * Abstract shared base of both ST26 parsers, adding only a protected constructor that calls
 * DNCParserBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissST26
{
    public abstract class SwissST26DNCParserBase : DNCParserBase
    {
        #region Constructor

        protected SwissST26DNCParserBase() : base()
        {
        }

        #endregion
    }
}
