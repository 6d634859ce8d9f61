/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSGT26_6; the static
 * using brings DNCParserBase's static members into scope.
 */
using static Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserBase;

namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT26
{
    public class SwissGT26_6DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissGT26_6DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT26_6;
        }

        #endregion                
    }
}
