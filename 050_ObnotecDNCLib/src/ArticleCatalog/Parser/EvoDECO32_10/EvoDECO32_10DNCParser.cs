/*
 * Reports EVODECO32ISO_10 through its GetMachineType override, the type name carrying ISO, and
 * adds nothing else to DNCParserBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.EvoDECO32_10
{
    public class EvoDECO32_10DNCParser : DNCParserBase
    {
        #region Constructor

        public EvoDECO32_10DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO32ISO_10;
        }

        #endregion                
    }
}
