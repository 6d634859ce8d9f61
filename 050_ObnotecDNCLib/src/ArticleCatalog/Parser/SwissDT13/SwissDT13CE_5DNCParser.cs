/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSDT13_5, the value
 * the factory maps to this class.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT13
{
    public class SwissDT13CE_5DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT13CE_5DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_5;
        }

        #endregion                
    }
}
