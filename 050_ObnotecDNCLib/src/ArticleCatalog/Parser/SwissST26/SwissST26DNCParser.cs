/*
 * Reports SWISSST26 and derives from SwissST26DNCParserBase, not directly from DNCParserBase; it
 * adds nothing else.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissST26
{
    public class SwissST26DNCParser : SwissST26DNCParserBase
    {
        #region Constructor

        public SwissST26DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSST26;
        }

        #endregion                
    }
}
