/*
 * A parser subclass that changes nothing but GetMachineType, reporting SWISSGT32_6, the value for
 * which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissGT32;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissGT32
{
    public class SwissGT32_6DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissGT32_6DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT32_6;
        }
        #endregion
    }
}
