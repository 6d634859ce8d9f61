/*
 * A parser subclass that changes nothing but GetMachineType, reporting CT20CE_5, the value for
 * which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissCT20;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissCT20
{
    public class SwissCT20CE_5DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissCT20CE_5DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20CE_5;
        }
        #endregion
    }
}
