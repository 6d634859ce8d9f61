/*
 * A parser subclass that only reports SWISSDT32, without the _5 suffix; DNCParserFactory creates
 * this class for that value.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT32_5;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT32_5
{
    public class SwissDT32_5DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT32_5DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT32;
        }
        #endregion
    }
}
