/*
 * A parser subclass that only overrides GetMachineType to report SWISSDT26_5TW, the value that
 * makes DNCParserFactory create this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26_5TW;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26_5TW
{
    public class SwissDT26_5TWDNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT26_5TWDNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5TW;
        }
        #endregion
    }
}
