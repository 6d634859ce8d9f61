/*
 * A parser subclass that only overrides GetMachineType to report CT20V2CE_5, the value that makes
 * DNCParserFactory create this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissCT20V2;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.SwissCT20V2
{
    public class SwissCT20V2CE_5DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissCT20V2CE_5DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20V2CE_5;
        }
        #endregion
    }
}
