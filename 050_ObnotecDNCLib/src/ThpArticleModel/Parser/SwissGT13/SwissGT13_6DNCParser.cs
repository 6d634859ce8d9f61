/*
 * A parser subclass that changes nothing but GetMachineType, reporting SWISSGT13_6, the value for
 * which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissGT13;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissGT13
{
    public class SwissGT13_6DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissGT13_6DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT13_6;
        }
        #endregion
    }
}
