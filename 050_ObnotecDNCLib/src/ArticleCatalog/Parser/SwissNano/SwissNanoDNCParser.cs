/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSNANO; the factory
 * creates it for that type.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano
{
    public class SwissNanoDNCParser : DNCParserBase
    {
        #region Constructor

        public SwissNanoDNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO;
        }

        #endregion                
    }
}
