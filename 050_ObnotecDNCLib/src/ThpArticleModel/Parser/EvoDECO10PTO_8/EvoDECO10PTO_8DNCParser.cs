/*
 * A parser subclass that only overrides GetMachineType to report EVODECO10PTO_8, the value that
 * makes DNCParserFactory create this class.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO10PTO_8;

namespace Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO10PTO_8
{
    public class EvoDECO10PTO_8DNCParser : DNCParserBase
    {
        #region Constructor

        public EvoDECO10PTO_8DNCParser()
            : base() { }

        #endregion

        #region Override base implementation

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO10PTO_8;
        }
        #endregion
    }
}
