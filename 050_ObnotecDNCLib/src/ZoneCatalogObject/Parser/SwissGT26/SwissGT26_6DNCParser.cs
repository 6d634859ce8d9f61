/*
 * Supplies DNCParserBase with machine type SWISSGT26_6 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissGT26
{
    public class SwissGT26_6DNCParser : DNCParserBase
    {
        public SwissGT26_6DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSGT26_6;
    }
}
