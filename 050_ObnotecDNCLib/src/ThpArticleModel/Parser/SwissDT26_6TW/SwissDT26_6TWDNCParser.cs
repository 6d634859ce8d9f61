/*
 * A parser subclass that only overrides GetMachineType to report SWISSDT26_6TW, the value that
 * makes DNCParserFactory create this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26_6TW;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26_6TW
{
    public class SwissDT26_6TWDNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT26_6TWDNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_6TW;
        }
        #endregion
    }
}
