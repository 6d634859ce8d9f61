/*
 * A parser subclass that only overrides GetMachineType to report SWISSDT26_S, the value that makes
 * DNCParserFactory create this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26S;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26S
{
    public class SwissDT26_SDNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT26_SDNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_S;
        }
        #endregion
    }
}
