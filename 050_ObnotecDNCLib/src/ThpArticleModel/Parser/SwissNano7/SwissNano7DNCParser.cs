/*
 * A parser subclass that adds nothing to its base class except GetMachineType, which reports
 * SWISSNANO7, the value for which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissNano7;
using Obnotec.DNCLib.ThpArticleModel.Parser;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissNano7
{
    public class SwissNano7DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissNano7DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO7;
        }
        #endregion

    }
}
