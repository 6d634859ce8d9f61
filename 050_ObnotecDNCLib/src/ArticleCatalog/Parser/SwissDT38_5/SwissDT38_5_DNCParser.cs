/*
 * Reports SWISSDT38, without the _5 of the class name, and adds nothing else; the factory maps
 * that value here.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT38_5
{
    public class SwissDT38_5_DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT38_5_DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT38;
        }

        #endregion                
    }
}
