/*
 * A parser subclass that changes nothing but GetMachineType, reporting SWISSDT26_SII, the value
 * for which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26SII;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26SII
{
    public class SwissDT26_SIIDNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT26_SIIDNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_SII;
        }
        #endregion
    }
}
