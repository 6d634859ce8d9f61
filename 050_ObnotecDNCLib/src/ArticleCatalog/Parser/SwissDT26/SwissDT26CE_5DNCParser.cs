/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSDT26_5, the value
 * the factory maps to this class.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26
{
    public class SwissDT26CE_5DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT26CE_5DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5;
        }

        #endregion                
    }
}
