/*
 * Reports SWISSDT32, without the ISOC_5 of the class name, and adds nothing else; the factory maps
 * that value here.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT32_5
{
    public class SwissDT32ISOC_5DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissDT32ISOC_5DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT32;
        }

        #endregion                
    }
}
