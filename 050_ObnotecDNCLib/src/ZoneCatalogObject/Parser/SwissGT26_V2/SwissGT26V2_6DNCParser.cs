
/*
 * Zone catalog object parser whose sole change to DNCParserBase is reporting SWISSGT26_6 as its
 * machine type.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissGT26_V2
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
