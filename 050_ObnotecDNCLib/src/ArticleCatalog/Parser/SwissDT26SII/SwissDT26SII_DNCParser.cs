/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSDT26_SII, the
 * value the factory maps to this class.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26SII
{
    public class SwissDT26SII_DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT26SII_DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_SII;
        }

        #endregion                
    }
}
