/*
 * Supplies DNCParserBase with machine type SWISSGT13_6 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissGT13
{
    public class SwissGT13_6DNCParser : DNCParserBase
    {
        public SwissGT13_6DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSGT13_6;
    }
}
