/*
 * Adds nothing to DNCParserBase except a GetMachineType override reporting SWISSGT32_6; the
 * factory creates it for that type.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT32
{
    public class SwissGT32_6DNCParser : DNCParserBase
    {
        #region Constructor

        public SwissGT32_6DNCParser() : base()
        {
        }

        #endregion

        #region Private methods

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT32_6;
        }

        #endregion
    }
}
