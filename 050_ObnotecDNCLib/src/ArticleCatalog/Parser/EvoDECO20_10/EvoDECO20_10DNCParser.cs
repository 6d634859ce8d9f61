/*
 * Reports EVODECO20ISO_10 through its GetMachineType override, the type name carrying ISO, and
 * adds nothing else to DNCParserBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.EvoDECO20_10
{
    public class EvoDECO20_10DNCParser : DNCParserBase
    {
        #region Constructor

        public EvoDECO20_10DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO20ISO_10;
        }

        #endregion                
    }
}
