/*
 * A parser subclass that changes nothing but GetMachineType, reporting SWISSDT26_5, the value for
 * which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26
{
    public class SwissDT26_5DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT26_5DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5;
        }
        #endregion
    }
}
