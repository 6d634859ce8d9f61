/*
 * A parser subclass that only reports EVODECO32ISO_10 as its machine type; DNCParserFactory
 * creates it for that value despite the missing ISO in the name.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO32_10;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO32_10
{
    public class EvoDECO32_10DNCParser : DNCParserBase
    {
        #region Constructor

        public EvoDECO32_10DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO32ISO_10;
        }
        #endregion
    }
}
