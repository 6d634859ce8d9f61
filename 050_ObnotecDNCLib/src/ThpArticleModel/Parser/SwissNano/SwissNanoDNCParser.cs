/*
 * A parser subclass that adds nothing to its base class except GetMachineType, which reports
 * SWISSNANO, the value for which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissNano;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissNano
{
    public class SwissNanoDNCParser : DNCParserBase
    {
        #region Constructor

        public SwissNanoDNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO;
        }
        #endregion
    }
}
