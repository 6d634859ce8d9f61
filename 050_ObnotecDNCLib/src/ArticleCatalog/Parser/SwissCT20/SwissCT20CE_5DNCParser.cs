/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting CT20CE_5; the factory
 * creates it for that type.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissCT20
{
    public class SwissCT20CE_5DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissCT20CE_5DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20CE_5;
        }

        #endregion                
    }
}
