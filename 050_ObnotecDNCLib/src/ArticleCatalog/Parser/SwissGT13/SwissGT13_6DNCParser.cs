/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSGT13_6; the
 * factory creates it for that type.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT13
{
    public class SwissGT13_6DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissGT13_6DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT13_6;
        }

        #endregion                
    }
}
