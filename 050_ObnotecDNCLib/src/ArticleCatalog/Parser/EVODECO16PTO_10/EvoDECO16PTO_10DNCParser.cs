/*
 * Adds nothing to DNCParserBase except a GetMachineType override that reports EVODECO16PTO_10; the
 * factory creates it for that type.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.EVODECO16PTO_10
{
    public class EvoDECO16PTO_10DNCParser : DNCParserBase
    {
        #region Constructor

        public EvoDECO16PTO_10DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO16PTO_10;
        }

        #endregion                
    }
}
