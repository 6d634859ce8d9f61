/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSDT26_S, the value
 * the factory maps to this class.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26S
{
    public class SwissDT26CE_SDNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT26CE_SDNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_S;
        }

        #endregion                
    }
}
