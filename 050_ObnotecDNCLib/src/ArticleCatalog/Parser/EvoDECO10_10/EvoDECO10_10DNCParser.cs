/*
 * Reports EVODECO10ISO_10, a name with ISO that the class name lacks, and adds nothing else to
 * DNCParserBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.EvoDECO10_10
{
    public class EvoDECO10_10DNCParser : DNCParserBase
    {
        #region Constructor

        public EvoDECO10_10DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO10ISO_10;
        }

        #endregion                
    }
}
