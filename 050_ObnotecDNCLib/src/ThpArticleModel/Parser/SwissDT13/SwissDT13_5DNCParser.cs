/*
 * A parser subclass that changes nothing but GetMachineType, reporting SWISSDT13_5, the value for
 * which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT13;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT13
{
    public class SwissDT13_5DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT13_5DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_5;
        }
        #endregion
    }
}
