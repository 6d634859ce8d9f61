
/*
 * Specializes DNCParserBase for article catalogs by fixing the machine type at SWISSGT26_6;
 * everything else is inherited.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT26_V2
{
    public class SwissGT26V2_6DNCParser : DNCParserBase
    {
        public SwissGT26V2_6DNCParser() { }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT26_6;
        }
    }
}
