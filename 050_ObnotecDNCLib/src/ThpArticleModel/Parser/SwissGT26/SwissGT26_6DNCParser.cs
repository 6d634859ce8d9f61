/*
 * A parser subclass that changes nothing but GetMachineType, reporting SWISSGT26_6, the value for
 * which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissGT26;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissGT26
{
    public class SwissGT26_6DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissGT26_6DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT26_6;
        }
        #endregion
    }
}
