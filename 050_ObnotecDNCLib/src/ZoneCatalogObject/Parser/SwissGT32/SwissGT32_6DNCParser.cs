/*
 * Supplies DNCParserBase with machine type SWISSGT32_6 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissGT32
{
    public class SwissGT32_6DNCParser : DNCParserBase
    {
        public SwissGT32_6DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSGT32_6;
    }
}
