/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSNANO7; the factory
 * creates it for that type.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano7
{
    public class SwissNano7DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissNano7DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO7;
        }

        #endregion                
    }
}
