/*
 * Reports SWISSST26_NCE and derives from SwissST26DNCParserBase like the plain ST26 parser; it
 * adds nothing else.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissST26
{
    public class SwissST26NCEDNCParser : SwissST26DNCParserBase
    {
        #region Constructor

        public SwissST26NCEDNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSST26_NCE;
        }

        #endregion                
    }
}
