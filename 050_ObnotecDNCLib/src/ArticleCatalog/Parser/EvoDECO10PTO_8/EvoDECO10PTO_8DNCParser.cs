/*
 * Reports EVODECO10PTO_8 through its GetMachineType override and adds nothing else;
 * GetParserForMachineType has no case creating it.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.EvoDECO10PTO_8
{
    public class EvoDECO10PTO_8DNCParser : DNCParserBase
    {
        #region Constructor

        public EvoDECO10PTO_8DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO10PTO_8;
        }

        #endregion                
    }
}
