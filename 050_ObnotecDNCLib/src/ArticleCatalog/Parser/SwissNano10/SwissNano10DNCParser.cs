/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSNANO10; the
 * factory creates it for that type.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano10
{
    public class SwissNano10DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissNano10DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO10;
        }

        #endregion                
    }
}
