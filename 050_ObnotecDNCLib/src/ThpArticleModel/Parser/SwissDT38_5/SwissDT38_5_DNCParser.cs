/*
 * A parser subclass that only reports SWISSDT38, without the _5 suffix; DNCParserFactory creates
 * it for that value.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT38_5
{
    public class SwissDT38_5_DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT38_5_DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT38;
        }
        #endregion
    }
}
