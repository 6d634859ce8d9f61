/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSDT26_6TW, the
 * value the factory maps to this class.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26_6TW
{
    public class SwissDT26CE_6TWDNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT26CE_6TWDNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_6TW;
        }

        #endregion                
    }
}
