/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSDT13_S, the value
 * the factory maps to this class.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT13S
{
    public class SwissDT13S_DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT13S_DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_S;
        }

        #endregion                
    }
}
