/*
 * A parser built on the Part.ISO DNCParserBase that only reports ISOSTANDARD; DNCParserFactory has
 * no case for that value and returns null for it.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ThpArticleModel.Parser
{
    public class ISOStandardDNCParser : Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase
    {
        #region Constructor

        public ISOStandardDNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.ISOSTANDARD;
        }
        #endregion
    }
}
