/*
 * A parser subclass that changes nothing but GetMachineType, reporting EVODECO16PTO_10, the value
 * for which DNCParserFactory creates this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO16PTO_10;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO16PTO_10
{
    public class EvoDECO16PTO_10DNCParser : DNCParserBase
    {
        #region Constructor

        public EvoDECO16PTO_10DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO16PTO_10;
        }
        #endregion
    }
}
